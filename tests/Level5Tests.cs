/*
 * Two tests serve the level 5 customers. The first feeds customer nv1 what each bubble asks for:
 * chicken first (randItem 0), then a fruit picked at random (randItem 1 to 3), then a tissue. It
 * then checks that the tissue hands over to nv2, and that a fruit request whose slot is empty logs
 * no errors. The second is a theory run with the link server reachable and unreachable. In both
 * cases nv3's tissue ends the level and reveals three score frames, and the test checks the menus
 * and banner for each case. The scripts share their request and hint objects by reference, so the
 * wiring in setup decides which hint each step shows.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class Level5Tests
{
    /// <summary>
    /// A customer placed at (x, 0.5), with a hidden hint child and a disabled collider.
    /// </summary>
    static GameObject Customer(string name, float x)
    {
        var go = Obj(name, x, 0.5f, children: 1);
        go.Add<CircleCollider2D>(false);
        return go;
    }

    /// <summary>
    /// Three prefabs named tag0 to tag2, all carrying the tag, so the spawned clones are named
    /// tag0(Clone) and so on.
    /// </summary>
    static GameObject[] Prefabs(string tag) => new[] { Prefab(tag + 0, tag), Prefab(tag + 1, tag), Prefab(tag + 2, tag) };

    /// <summary>
    /// Steps one frame, then runs a full press, move and release.
    /// </summary>
    static void Dragged(GameObject from, Vector3 to)
    {
        Engine.Frame();
        Drag(from, to);
    }

    [Fact]
    public void FirstCustomerGetsChickenFruitAndTissue()
    {
        var fx = New();
        var nv1 = Customer("nv1", -1.78f);
        var khungNv1 = Obj("khungNv1");
        var gaPlate = Obj("diaGa", -5, -3, children: 1);
        var fruitPlate = Obj("diaHoaQua", 0, -3, children: 1);
        var box = Obj("hopGiay", 5, -3, children: 1);
        // nv2's frame starts hidden. Its bubble is a child of that frame, so the bubble is hidden
        // too.
        var (nv2, khungNv2) = (Customer("nv2", 0.25f), Obj("khungNv2"));
        var bubble2 = Obj("khungNghiNv2", parent: khungNv2, children: 4);
        khungNv2.SetActive(false);
        foreach (var go in new[] { gaPlate, fruitPlate, box }) go.Add<CircleCollider2D>(false);
        var bubble = Obj("khungNghiNv1", -1.78f, 2.5f, children: 4);
        // Both bubbles point at the same plate hints, so either customer can ask for the same
        // dishes.
        var kn = bubble.AddComponent<KhungNghi>();
        (kn.taychiDiaGa, kn.tayChiDiaHoaQua) = (gaPlate.Child(0), fruitPlate.Child(0));
        var kn2 = bubble2.AddComponent<KhungNghi>();
        (kn2.taychiDiaGa, kn2.tayChiDiaHoaQua) = (gaPlate.Child(0), fruitPlate.Child(0));
        nv2.AddComponent<Nv2>().Fill().momNv2.Add<Animator>(false);
        var dg = gaPlate.AddComponent<DiaGaLv5>();
        (dg.miengGa, dg.miengGaPreb, dg.tayChiNv1, dg.khungNv1, dg.tayChiNv2, dg.khungNv2) = (new GameObject[3], Prefabs("MiengGa"), nv1.Child(0), khungNv1, nv2.Child(0), khungNv2);
        dg.Fill();
        var dq = fruitPlate.AddComponent<DiaHoaQua>();
        (dq.hoaQua, dq.prebHoaQua, dq.tayChiNv1, dq.khungNv1, dq.khungNv2, dq.khungNv3) = (new GameObject[3], Prefabs("HoaQua"), nv1.Child(0), khungNv1, dg.khungNv2, dg.khungNv3);
        dq.Fill();
        var hg = box.AddComponent<HopGiay>();
        (hg.khanGiayPref, hg.banTayNext) = (Prefab("KhanGiay", "KhanGiay"), nv1.Child(0));
        var n1 = nv1.AddComponent<Nv1>();
        (n1.khungNghiNv1, n1.tayChiHopGiay, n1.khungNv2, n1.momNv1) = (bubble, box.Child(0), dg.khungNv2, Obj("mom"));
        n1.momNv1.Add<Animator>(false);
        n1.Fill();
        // randItem 0 means chicken, so the test expects bubble child 0 and the chicken plate hint
        // to show.
        KhungNghi.randItem = 0;
        Engine.Frame();
        Assert.True(bubble.Child(0).activeSelf && gaPlate.Child(0).activeSelf);

        // A drop at (3, 2) misses every customer. The spawned clone should be destroyed within 0.6
        // seconds, with the plate hint kept and nv1's hint left off.
        Dragged(gaPlate, new Vector3(3, 2));
        Assert.InRange(dg.indexRand, 0, 2);
        var chicken = dg.miengGa[dg.indexRand];
        Assert.Equal("MiengGa" + dg.indexRand + "(Clone)", chicken.name);
        Engine.Run(0.6f);
        Assert.True(chicken == null && gaPlate.Child(0).activeSelf);
        Assert.False(nv1.Child(0).activeSelf);

        // Pressing the plate should show nv1's hint before the drop onto nv1.
        Engine.MouseDown(gaPlate.At());
        Engine.Frame();
        Assert.True(nv1.Child(0).activeSelf);
        Engine.MouseMove(nv1.At());
        Engine.Frame();
        Engine.MouseUp();
        Engine.Frame();
        // The clone is read again because the earlier one was destroyed and the slot refilled on
        // this press.
        chicken = dg.miengGa[dg.indexRand];
        Engine.Run(0.55f);
        // After 0.55 seconds the chicken should be at nv1's position and nv1's mouth animating.
        Assert.Equal(new Vector3(-1.78f, 0.5f), chicken.At());
        Assert.True(n1.momNv1.On<Animator>());
        // 1.1 seconds later it should be rotated to 270 degrees, scaled to zero and hidden.
        // randItem should now be 1 to 3, and the matching bubble child shown.
        Engine.Run(1.1f);
        Assert.Equal("audioClip1", fx.clip.name);
        Assert.Equal(270, chicken.transform.rotation.eulerAngles.z);
        Assert.Equal(new Vector3(0, 0, 0), chicken.transform.localScale);
        Assert.False(chicken.activeSelf || nv1.Child(0).activeSelf || bubble.Child(0).activeSelf);
        Assert.InRange(KhungNghi.randItem, 1, 3);
        Assert.True(bubble.Child(KhungNghi.randItem).activeSelf && fruitPlate.Child(0).activeSelf);

        Dragged(fruitPlate, nv1.At());
        // The fruit slot is randItem - 1. For example, randItem 2 reads slot 1, which should hold
        // HoaQua1(Clone).
        var fruit = dq.hoaQua[KhungNghi.randItem - 1];
        Assert.Equal("HoaQua" + (KhungNghi.randItem - 1) + "(Clone)", fruit.name);
        Engine.Run(1.6f);
        Assert.False(fruit.activeSelf || bubble.activeSelf || nv1.Child(0).activeSelf);
        Assert.True(box.Child(0).activeSelf);

        // The tissue should reach (-1.78, 0.17) tilted about -20 degrees, then swing to about +20
        // half a second later.
        Dragged(box, nv1.At());
        Engine.Run(1);
        Assert.Equal(new Vector3(-1.78f, 0.17f), hg.khanGiay.At());
        Assert.InRange(hg.khanGiay.transform.rotation.eulerAngles.z, -21, -19);
        Engine.Run(0.5f);
        Assert.InRange(hg.khanGiay.transform.rotation.eulerAngles.z, 19, 21);
        Engine.Run(0.6f);
        // Finishing the tissue should destroy it, set dg.check2, show nv2's frame and reset
        // randItem to 0.
        Assert.True(hg.khanGiay == null && dg.check2 && dg.khungNv2.activeSelf);
        Assert.False(nv1.Child(0).activeSelf);
        Assert.Equal(0, KhungNghi.randItem);
        Assert.Equal("audioClip", fx.clip.name);

        Dragged(gaPlate, nv2.At());
        Engine.Run(1.4f);
        // Waits up to 20 extra frames for the fruit hint to appear after nv2 is fed.
        for (int i = 0; i < 20 && !fruitPlate.Child(0).activeSelf; i++) Engine.Frame();
        Assert.True(fruitPlate.Child(0).activeSelf && bubble2.Child(KhungNghi.randItem).activeSelf);
        // Points the request at an empty fruit slot. For example, slots {fruit, null, fruit} give
        // IndexOf 1, so randItem becomes 2.
        KhungNghi.randItem = System.Array.IndexOf(dq.hoaQua, null) + 1;
        // Standard error is captured for half a second, and the test expects nothing to be
        // written.
        var (stderr, errors) = (System.Console.Error, new System.IO.StringWriter());
        System.Console.SetError(errors);
        Engine.Run(0.5f);
        System.Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        // The fruit served to nv1 should still be at nv1's position.
        Assert.Equal(new Vector3(-1.78f, 0.5f), fruit.At());
        Engine.MouseDown(fruitPlate.At());
        Engine.Frame();
        // Pressing the plate should spawn into the empty slot, at the plate's position.
        Assert.Equal(fruitPlate.At(), dq.hoaQua[KhungNghi.randItem - 1].At());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LastCustomersTissueShowsTheScoresAndTheEnd(bool connected)
    {
        var fx = New();
        var nv3 = Customer("nv3", 2.3f);
        var box = Obj("hopGiay", 5, -3, children: 1);
        box.Child(0).SetActive(true);
        box.Add<CircleCollider2D>(false);
        var hg = box.AddComponent<HopGiay>();
        (hg.khanGiayPref, hg.banTayNext) = (Prefab("KhanGiay", "KhanGiay"), nv3.Child(0));
        var ads = Obj("LoadAdsApp");
        ads.AddComponent<MyAdsManager>();
        // When connected, the link is a temporary file holding "ok". Otherwise it is a file path
        // that does not exist.
        ads.AddComponent<TestConnect>().LinkServer = connected ? Served("ok") : "file:///nowhere/at/all";
        var fs = GameObject.Find("Main Camera").AddComponent<FullScreen>();
        // With EnableBanner set, the banner should be shown after the first frame.
        fs.EnableBanner = true;
        var n3 = nv3.AddComponent<Nv3>();
        (n3.isEnd, n3.effect, n3.buttonNext) = (true, Prefab("win"), Obj("btnNext"));
        n3.buttonNext.Add<Animator>(false);
        // Each score frame starts hidden at (20, 20) and has three hidden star children.
        var scores = new[] { Obj("khungDiem1", 20, 20, children: 3), Obj("khungDiem2", 20, 20, children: 3), Obj("khungDiem3", 20, 20, children: 3) };
        foreach (var go in scores) go.SetActive(false);
        (n3.khungDiemNv1, n3.khungDiemNv2, n3.khungDiemNv3) = (scores[0], scores[1], scores[2]);
        n3.Fill();
        Engine.Frame();
        Assert.True(Banner().Shown);

        Dragged(box, nv3.At());
        // 2.55 seconds after the drop, the tissue should be gone, the first score frame shown and
        // audioClip2 played.
        Engine.Run(2.55f);
        Assert.True(hg.khanGiay == null && scores[0].activeSelf);
        Assert.False(scores[1].activeSelf || nv3.Child(0).activeSelf);
        Assert.Equal("audioClip2", fx.clip.name);
        // One second later every frame should show, each with exactly one star active.
        Engine.Run(1);
        foreach (var score in scores)
        {
            Assert.True(score.activeSelf);
            Assert.Single(new[] { score.Child(0), score.Child(1), score.Child(2) }, star => star.activeSelf);
        }
        Assert.False(n3.buttonNext.On<Animator>());
        // After another 1.05 seconds, audioClip3 should play, the next button animate and the
        // effect sit at the origin.
        Engine.Run(1.05f);
        Assert.Equal("audioClip3", fx.clip.name);
        Assert.True(n3.buttonNext.On<Animator>() && n3.effect.At() == new Vector3(0, 0));
        // When connected, both menus should show, and the banner should be hidden with
        // EnableBanner cleared. When not connected, the menus are not both shown and the banner
        // stays.
        Assert.Equal(connected, n3.menu1.activeSelf && n3.menu2.activeSelf);
        Assert.Equal((!connected, !connected), (Banner().Shown, fs.EnableBanner));
    }
}
