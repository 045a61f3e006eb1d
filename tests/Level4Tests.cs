/*
 * Two tests play level 4 by pressing, moving and releasing the mouse between stepped frames, then
 * check positions, active flags, scales and the last clip played. The first builds a large plate
 * whose child 0 is the hint shared by every piece, adds chicken and potato pieces and a sauce
 * bowl, and serves them in a set order. The test expects a piece dropped too early to go back
 * where it was. The second taps one of two decorations, then loads Level5 to check that the choice
 * carries over through the static CaChuaLv4.index.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class Level4Tests
{
    [Fact]
    public void ChickenPotatoesAndSauceArePlated()
    {
        // fx is the AudioManager's effect source, so fx.clip names the last effect clip played.
        var fx = New();
        // The plate's collider stays enabled, unlike the disabled colliders on the pieces and the
        // bowl.
        var big = Obj("diaTo", 0.5f, 0, tag: "DiaToLv4", children: 1);
        big.Add<CircleCollider2D>();
        var hint = big.Child(0);
        var chicken = Piece("diaGa", -5, -2, true, hint);
        var potato = Piece("diaKhoai", -5, 1, false, hint);
        var bowl = Obj("batXanh", 5, -2, children: 5);
        bowl.Add<CircleCollider2D>(false);
        bowl.AddComponent<DragBatXanh>().banTayNext = hint;
        var ga = chicken.AddComponent<DiaGaLv4>();
        (ga.tayChiDiaTo, ga.tayChiDiaKhoai) = (hint, potato.Child(0));
        // The small-plate chicken is shown so the test can watch it switch to the large-plate
        // chicken.
        ga.Fill().miengGaDiaNho.SetActive(true);
        var kh = potato.AddComponent<DiaKhoaiLv4>();
        (kh.tayChiDiaTo, kh.tayChiBatXanh) = (hint, bowl.Child(0));
        kh.Fill().miengKhoaiDiaNho.SetActive(true);
        var bx = bowl.AddComponent<BatXanhLv4>();
        (bx.nuocSotDiaTo, bx.tayDiaTo) = (Obj("nuocSotDiaTo"), hint);
        bx.nuocSotDiaTo.Add<Animator>(false);
        bx.Fill().khung.SetActive(true);
        bx.nuocSotCaChua.Add<Animator>();
        // The potato is dragged before the chicken, so the test expects it to return to (-5, 1)
        // with its small-plate piece still showing.
        Engine.Frame();
        Engine.MouseDown(potato.At());
        Engine.Frame();
        Engine.MouseMove(big.At());
        Engine.Frame();
        Engine.MouseUp();
        Engine.Frame();
        Assert.Equal(new Vector3(-5, 1), potato.At());
        Assert.True(kh.miengKhoaiDiaNho.activeSelf);

        // One second after the drop, the chicken should rest at (0.5, -0.3), turned about 29
        // degrees.
        Drag(chicken, big.At());
        Engine.Run(1);
        Assert.Equal(new Vector3(0.5f, -0.3f), chicken.At());
        Assert.InRange(chicken.transform.rotation.eulerAngles.z, 28, 30);
        Assert.Equal("audioClip", fx.clip.name);
        Assert.True(ga.miengGaDiaLon.activeSelf);
        Assert.False(ga.miengGaDiaNho.activeSelf);
        // 1.1 seconds later it should sit at (7, -1.7), with the plate hint hidden and the
        // potato's hint shown.
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(7, -1.7f), chicken.At());
        Assert.False(hint.activeSelf);
        Assert.True(potato.Child(0).activeSelf);

        Engine.Frame();
        Drag(potato, big.At());
        Engine.Run(2.1f);
        // The potato should end at (7, -0.5), just above the chicken at (7, -1.7).
        Assert.Equal(new Vector3(7, -0.5f), potato.At());
        Assert.True(kh.miengKhoaiDiaLon.activeSelf && bowl.Child(0).activeSelf);
        Assert.False(kh.miengKhoaiDiaNho.activeSelf);

        Engine.Frame();
        Engine.MouseDown(bowl.At());
        Engine.Frame();
        // Holding the bowl should scale it to 1. Dropping it at (3, 2), away from the plate,
        // should shrink it back to 0.5 within 0.6 seconds and keep its hint showing.
        Assert.Equal(new Vector3(1, 1), bowl.transform.localScale);
        Engine.MouseMove(new Vector3(3, 2));
        Engine.Frame();
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(0.5f, 0.5f), bowl.transform.localScale);
        Assert.True(bowl.Child(0).activeSelf);
        Drag(bowl, big.At());
        Engine.Run(1.1f);
        // Within 1.1 seconds of the drop, the bowl's child 4 and the sauce Animator should be on.
        // 2.5 seconds later both should be off and the bowl parked at (7, -1.7).
        Assert.True(bowl.Child(4).activeSelf && bx.nuocSotDiaTo.On<Animator>());
        Assert.Equal("audioClip", fx.clip.name);
        Engine.Run(2.5f);
        Assert.False(bowl.Child(4).activeSelf || bx.nuocSotDiaTo.On<Animator>());
        Assert.Equal(new Vector3(7, -1.7f), bowl.At());
        Assert.Equal(new Vector3(0, -1.9f), bx.khung.At());
    }

    [Fact]
    public void ChosenDecorationGoesOnTheDishAndIntoTheNextScene()
    {
        var fx = New();
        var dish = Obj("rauCaChua").AddComponent<SpriteRenderer>();
        var next = Obj("btnNext");
        next.Add<Animator>(false);
        var choices = new CaChuaLv4[2];
        // The choices sit at x = -2 and x = 2, and each has indexTouch equal to its slot.
        for (int i = 0; i < 2; i++)
        {
            var go = Obj("caChua" + i, -2 + 4 * i, -2);
            go.Add<BoxCollider2D>();
            var c = choices[i] = go.AddComponent<CaChuaLv4>();
            (c.rauCaChua, c.caChuaSp, c.nextButton, c.indexTouch, c.effect, c.audioClip) = (dish.gameObject, Sprite("sp" + i), next, i, Prefab("win"), Clip("clip" + i));
        }
        Engine.Frame();
        // Tapping choice 1 should play clip1, put sp1 on the dish, set the static index to 1,
        // start the next button's Animator and place the effect at the origin.
        Tap(choices[1].gameObject);
        Assert.Equal("clip1", fx.clip.name);
        Assert.Equal("sp1", dish.sprite.name);
        Assert.Equal(1, CaChuaLv4.index);
        Assert.True(next.On<Animator>());
        Assert.Equal(new Vector3(0, 0), choices[1].effect.At());
        // A second tap overwrites the first, so index becomes 0.
        Tap(choices[0].gameObject);
        Assert.Equal("sp0", dish.sprite.name);
        Assert.Equal(0, CaChuaLv4.index);

        // The objects built after loading belong to the new level. Because index is static, it
        // still holds 0, so RauCaChua should show element 0, "tomato".
        Application.LoadLevel("Level5");
        var rau = Obj("rauCaChua").AddComponent<RauCaChua>();
        rau.gameObject.AddComponent<SpriteRenderer>();
        rau.rauCaChua = new[] { Sprite("tomato"), Sprite("lettuce") };
        Engine.Frame();
        Assert.Equal("tomato", rau.gameObject.Sprite().name);
    }
}
