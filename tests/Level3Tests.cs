/*
 * Checks the level-three drag components. Pieces dropped on the grill fill slots in shared arrays,
 * and grilled pieces dropped on two plates raise ManagerLv3's static counters until the next
 * button's Animator starts and the win effect is spawned. The static counters DragMiengGa.index,
 * ManagerLv3.index and ManagerLv3.index1 are set directly before the steps, so each test starts
 * from a known count.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class Level3Tests
{
    /// <summary>
    /// Makes count inactive objects parked at (20, 20); a drop activates the one at the dropped
    /// piece's index.
    /// </summary>
    static GameObject[] Hidden(string name, int count)
    {
        var all = new GameObject[count];
        for (int i = 0; i < count; i++) (all[i] = Obj(name + i, 20, 20)).SetActive(false);
        return all;
    }

    [Fact]
    public void ChickenAndPotatoPiecesGoOntoTheGrill()
    {
        var fx = New();
        var grill = Obj("loNuong", 0, 0, tag: "LoThan");
        grill.Add<BoxCollider2D>(false);
        var onGrill = Hidden("miengGaTrenLoThan", 8);
        var next = Obj("banTayNext");
        var hint1 = Obj("banTayChiDia1");
        var pieces = new DragMiengGa[2];
        for (int i = 0; i < 2; i++)
        {
            var go = Obj("miengGa" + i, -6 + 2 * i, -3, children: 1);
            go.Add<BoxCollider2D>();
            var d = pieces[i] = go.AddComponent<DragMiengGa>();
            (d.indexMiengGa, d.miengGaTrenLoThan, d.banTayNext, d.loNuong, d.banTayChiDia1, d.audioClip) = (i + 3, onGrill, next, grill, hint1, Clip("grill"));
        }
        var potato = Obj("khoai", 4, -3, children: 1);
        potato.Add<BoxCollider2D>();
        var k = potato.AddComponent<KhoaiCatLv3>();
        (k.indexMiengGa, k.miengKhoaiTrenLoThan, k.banTayNext, k.loNuong, k.audioClip) = (5, Hidden("miengKhoaiTrenLoThan", 8), next, grill, Clip("potato"));
        k.Fill();
        Engine.Frame();
        // Starting at 6, each chicken drop adds one, giving 7 and then 8.
        DragMiengGa.index = 6;

        // Pressing a piece shows next and enables the grill's collider. Releasing at (-3, 2), away
        // from the grill, returns the piece to (-6, -3) within 0.6 s and undoes both.
        Engine.MouseDown(pieces[0].At());
        Engine.Frame();
        Assert.True(next.activeSelf && grill.On<BoxCollider2D>());
        Engine.MouseMove(new Vector3(-3, 2));
        Engine.Frame();
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(-6, -3), pieces[0].At());
        Assert.False(next.activeSelf || grill.On<BoxCollider2D>());
        // Piece i has indexMiengGa i + 3, so the drops show onGrill[3] and onGrill[4]; hint1 is on
        // after the first drop and off after the second.
        for (int i = 0; i < 2; i++)
        {
            Drag(pieces[i].gameObject, grill.At());
            Assert.Equal(7 + i, DragMiengGa.index);
            Assert.True(onGrill[i + 3].activeSelf);
            Assert.False(pieces[i].gameObject.activeSelf || next.activeSelf || grill.On<BoxCollider2D>());
            Assert.Equal(i == 0, hint1.activeSelf);
        }
        Assert.Equal("grill", fx.clip.name);
        // The potato's index 5 shows slot 5 of its own array, and KhoaiCatLv3.index reads 1
        // afterwards.
        Drag(potato, grill.At());
        Assert.Equal("potato", fx.clip.name);
        Assert.Equal(1, KhoaiCatLv3.index);
        Assert.True(k.miengKhoaiTrenLoThan[5].activeSelf);
        Assert.False(potato.activeSelf || grill.On<BoxCollider2D>());
    }

    /// <summary>
    /// Builds a tagged plate with nine children: child 0 is the one the pieces point at, and
    /// children 1 and 2 are the slots the tests pass in.
    /// </summary>
    static GameObject Plate<T>(string tag, float x) where T : MonoBehaviour, new()
    {
        var plate = Obj(tag, x, 2, tag: tag, children: 9);
        plate.Add<CircleCollider2D>(false);
        plate.AddComponent<T>();
        return plate;
    }

    [Fact]
    public void GrilledPiecesGoOntoThePlatesAndTheLevelEnds()
    {
        var fx = New();
        var plate3 = Plate<Dia3Lv3>("Dia3Lv3", -3);
        var plate4 = Plate<Dia4Lv3>("ChiecDia2", 3);
        var manager = Obj("ManagerLv3").AddComponent<ManagerLv3>();
        (manager.btnNextLv, manager.effect, manager.audioClip) = (Obj("btnNextLv"), Prefab("win"), Clip("win"));
        manager.btnNextLv.Add<Animator>(false);
        var chicken = Piece("miengGa", -4, -3, false, plate3.Child(0));
        var g = chicken.AddComponent<MiengGaRan>();
        (g.miengGaTrenDia3, g.bantayChiDia3, g.indexMiengGa) = (new[] { plate3.Child(1), plate3.Child(2) }, plate3.Child(0), 0);
        // boxChe starts active so the test can check that the drop hides it.
        g.Fill().boxChe.SetActive(true);
        var potato = Piece("miengKhoai", 4, -3, false, plate4.Child(0));
        var p = potato.AddComponent<MiengKhoaiRan>();
        (p.miengKhoaiTrenDia4, p.bantayChiDia4, p.indexMiengGa, p.audioClip) = (new[] { plate4.Child(1), plate4.Child(2) }, plate4.Child(0), 0, Clip("potato"));
        Engine.Frame();
        (ManagerLv3.index, ManagerLv3.index1) = (7, 7);
        // After only 1 s, a drop leaves the chicken at (-4, -3) and the plate's child hidden.
        Engine.Run(1);
        Engine.MouseDown(chicken.At());
        Engine.Frame();
        Engine.MouseMove(plate3.At());
        Engine.Frame();
        Engine.MouseUp();
        Assert.Equal(new Vector3(-4, -3), chicken.At());
        Assert.False(plate3.Child(0).activeSelf);

        // After another 2.5 s the chicken's child and collider are on, and the same drop succeeds.
        Engine.Run(2.5f);
        Assert.True(chicken.Child(0).activeSelf && chicken.On<CircleCollider2D>());
        Drag(chicken, plate3.At());
        Assert.Equal("audioClip", fx.clip.name);
        Assert.Equal(8, ManagerLv3.index);
        Assert.True(plate3.Child(2).activeSelf && g.banTayMiengKhoai.activeSelf);
        Assert.False(chicken.activeSelf || plate3.Child(0).activeSelf || g.boxChe.activeSelf);
        Assert.False(manager.btnNextLv.On<Animator>());
        // The potato drop raises index1 to 8, which plays the win clip, starts the button's
        // Animator and spawns win(Clone).
        Drag(potato, plate4.At());
        Assert.True(plate4.Child(2).activeSelf);
        Assert.False(potato.activeSelf || plate4.Child(0).activeSelf);
        Assert.Equal(8, ManagerLv3.index1);
        Assert.Equal("win", fx.clip.name);
        Assert.True(manager.btnNextLv.On<Animator>() && manager.effect.name == "win(Clone)");
    }
}
