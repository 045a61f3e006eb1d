/*
 * Plays through the first level one script at a time: filling the tub; washing, scrubbing and
 * peeling potatoes; cutting and plating vegetables; blending, mixing, seasoning and cooking the
 * sauce; and the character walking in at the end. Each test builds just the objects one script
 * touches and wires its public fields. It then drives the script with mouse down, move and up,
 * Tap, Drag, Engine.Frame and Engine.Run, and checks positions, rotations, shown hints, enabled
 * colliders and animators, and the clip playing. Child 0 of most objects is its hint, and a step
 * usually ends by showing the next object's hint and enabling its collider, which is how one
 * script hands over to the next. The seconds given to Engine.Run sit just past the waits and moves
 * the scripts are expected to make. Static fields such as CayNamSach.check, BatXanh.check2,
 * Dia2.checkDia and MaySaySinhTo.trangthai carry state between steps.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class Level1Tests
{
    static SpriteRenderer Water(string name)
    {
        var r = Obj(name).AddComponent<SpriteRenderer>();
        r.color = new Color(1, 1, 1, 0);
        return r;
    }

    // The chef, with hidden arrows MuiTen to MuiTen5 and clips chef0 to chef5.
    static ManagerNvNoi Chef()
    {
        var chef = Obj("NvNoi", -7, 4, children: 6);
        chef.Add<Animator>();
        var nv = chef.AddComponent<ManagerNvNoi>();
        (nv.MuiTen, nv.MuiTen1, nv.MuiTen2, nv.MuiTen3, nv.MuiTen4, nv.MuiTen5) =
            (chef.Child(0), chef.Child(1), chef.Child(2), chef.Child(3), chef.Child(4), chef.Child(5));
        (nv.audioClip0, nv.audioclip1, nv.audioClip2, nv.audioClip3, nv.audioClip4, nv.audioClip5) =
            (Clip("chef0"), Clip("chef1"), Clip("chef2"), Clip("chef3"), Clip("chef4"), Clip("chef5"));
        return nv;
    }

    // The tub filling: the chef, the tap under its parent (child 2: its hint), the waters, potato 1.
    static KhoaNuoc Tub()
    {
        var nv = Chef();
        var voi = Obj("VoiNuoc", children: 3);
        voi.Child(0).SetActive(true);
        // The tap's animator starts disabled; the tap enables it while water runs and disables it
        // again when the tub is full.
        voi.Child(0).Add<Animator>(false);
        voi.Child(0).Add<CircleCollider2D>();
        var k = voi.Child(0).AddComponent<KhoaNuoc>();
        k.nuocTren = Water("nuocTren").gameObject;
        k.nuocDuoi = Water("nuocDuoi").gameObject;
        k.effectNuoc = Obj("effectNuoc");
        // The splash effect starts hidden and is shown only while the water runs.
        k.effectNuoc.SetActive(false);
        k.CuKhoai1 = Obj("KhoaiTay1", 4, -2, children: 1);
        // Potato 1's collider starts off, so the potato cannot be taken until the tub is full.
        k.CuKhoai1.Add<PolygonCollider2D>(false);
        // The tap's hint is also the chef's first arrow, so the tap answers only once that arrow
        // is shown; tapping earlier does nothing.
        k.BanTayChiDan = nv.MuiTen = voi.Child(2);
        k.audioClip = Clip("water");
        return k;
    }

    [Fact]
    public void TapFillsTheTubAndCallsTheFirstPotato()
    {
        var fx = New();
        var k = Tub();
        // 2.1 s is long enough for chef0 to start and for the arrow over the tap to show.
        Engine.Run(2.1f);
        Assert.Equal("chef0", fx.clip.name);
        Assert.True(k.BanTayChiDan.activeSelf);
        // The tap swaps to the looping water clip, starts the animator and the effect, and turns
        // off its own collider so it cannot be tapped again mid-fill.
        Tap(k.gameObject);
        Assert.Equal("water", fx.clip.name);
        Assert.True(fx.loop && fx.isPlaying && k.gameObject.On<Animator>() && k.effectNuoc.activeSelf);
        Assert.False(k.gameObject.On<CircleCollider2D>());
        // Filling is timed: after 2 s the upper water is about half opaque, and by 4.5 s the lower
        // water is fully opaque, so the fill takes roughly four seconds.
        Engine.Run(2);
        float half = k.nuocTren.GetComponent<SpriteRenderer>().color.a;
        Assert.InRange(half, 0.4f, 0.6f);
        Engine.Run(2.5f);
        Assert.True(k.nuocDuoi.GetComponent<SpriteRenderer>().color.a >= 1);
        // A full tub stops everything it started and hides the hint. It hands over by showing
        // potato 1's hint and enabling its collider.
        Assert.False(fx.isPlaying || k.gameObject.On<Animator>() || k.effectNuoc.activeSelf || k.BanTayChiDan.activeSelf);
        Assert.True(k.CuKhoai1.Child(0).activeSelf && k.CuKhoai1.On<PolygonCollider2D>());
    }

    [Fact]
    public void TapBeforeTheArrowDoesNothing()
    {
        var fx = New();
        var k = Tub();
        Engine.Frame();
        // After one frame the arrow is still hidden, so this tap is ignored: three seconds later
        // no water has run, the upper water is still at alpha 0 and the collider is still on.
        Tap(k.gameObject);
        Engine.Run(3);
        Assert.Equal("chef0", fx.clip.name);
        Assert.False(k.gameObject.On<Animator>() || k.effectNuoc.activeSelf);
        Assert.Equal(0, k.nuocTren.GetComponent<SpriteRenderer>().color.a);
        Assert.True(k.gameObject.On<CircleCollider2D>());
    }

    // An object with a SpriteRenderer and hidden children that have one too; child 0, its hint, shown or not.
    static GameObject Hinted(string name, float x, float y, bool hint, string tag = "Untagged", int children = 1)
    {
        var go = Obj(name, x, y, tag: tag, children: children);
        go.Child(0).SetActive(hint);
        go.AddComponent<SpriteRenderer>();
        // Each child gets its own SpriteRenderer because the steps swap or clear children's
        // sprites, such as a mushroom's child 3.
        for (int i = 0; i < children; i++) go.Child(i).AddComponent<SpriteRenderer>();
        return go;
    }

    static KhoaiTay1 Potato1(GameObject tub, bool hint)
    {
        var p1 = Hinted("KhoaiTay1", -4, 2, hint);
        p1.Add<PolygonCollider2D>();
        var k1 = p1.AddComponent<KhoaiTay1>();
        k1.BonNuoc = tub;
        // This is the potato as seen in the tub: dropping potato 1 in gives it the dirty sprite
        // and shows its child 1.
        k1.CuKhoaiTrongBon1 = Obj("CuKhoaiTrongBon1", -1, -3, children: 2);
        k1.CuKhoaiTrongBon1.AddComponent<SpriteRenderer>();
        k1.spCuKhoaiBan = Sprite("dirty");
        // The brush starts with its hint hidden and its collider off; a potato landing in the tub
        // turns both on.
        k1.banChai = Hinted("banChai", 6, -3, false);
        k1.banChai.Add<PolygonCollider2D>(false);
        k1.audioClip = Clip("splash1");
        return k1;
    }

    static GameObject TubObject()
    {
        var tub = Obj("BonNuoc", 0, -2, tag: "BonNuoc", children: 1);
        // The tub's collider starts off. Pressing a potato turns it on together with the tub's
        // hint, and a drop turns both off again.
        tub.Add<CircleCollider2D>(false);
        return tub;
    }

    [Fact]
    public void PotatoesGoIntoTheTub()
    {
        var fx = New();
        var tub = TubObject();
        var k1 = Potato1(tub, true);
        var p2 = Hinted("KhoaiTay2", -2, 2, true);
        p2.Add<PolygonCollider2D>();
        var k2 = p2.AddComponent<KhoaiTay2>();
        (k2.BonNuoc, k2.banChai, k2.spCuKhoaiBan, k2.audioClip) = (tub, k1.banChai, k1.spCuKhoaiBan, Clip("splash2"));
        k2.CuKhoaiTrongBon2 = Obj("CuKhoaiTrongBon2", 1, -3, children: 2);
        k2.CuKhoaiTrongBon2.AddComponent<SpriteRenderer>();
        // Potato 2's in-tub copy starts with its collider off, and the drop must enable it.
        k2.CuKhoaiTrongBon2.Add<CircleCollider2D>(false);
        Engine.Frame();

        // Pressing potato 1 turns on the tub's collider and hint, and raises the potato's sorting
        // order to 4 so it draws above its neighbours while dragged.
        Engine.MouseDown(k1.At());
        Engine.Frame();
        Assert.True(tub.On<CircleCollider2D>() && tub.Child(0).activeSelf);
        Assert.Equal(4, k1.GetComponent<SpriteRenderer>().sortingOrder);
        Engine.MouseMove(new Vector3(-3, 0));
        Engine.Frame();
        Assert.Equal(new Vector3(-3, 0), k1.At());
        // Released away from the tub, the potato moves back to -4, 2 within 0.6 s, its hint
        // returns and the tub's hint is hidden.
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(-4, 2), k1.At());
        Assert.True(k1.gameObject.Child(0).activeSelf);
        Assert.False(tub.Child(0).activeSelf);

        // On a drop onto the tub, splash1 plays and the potato and the tub's hint hide. The in-tub
        // potato shows dirty with child 1, and the brush gets its hint and collider.
        Drag(k1.gameObject, tub.At());
        Assert.Equal("splash1", fx.clip.name);
        Assert.False(k1.gameObject.activeSelf || tub.Child(0).activeSelf || tub.On<CircleCollider2D>());
        Assert.Equal("dirty", k1.CuKhoaiTrongBon1.Sprite().name);
        Assert.True(k1.CuKhoaiTrongBon1.Child(1).activeSelf && k1.banChai.Child(0).activeSelf);
        Assert.True(k1.banChai.On<PolygonCollider2D>());

        // The second drop leaves the brush's collider on, so the brush stays usable whichever
        // potato lands.
        Drag(p2, tub.At());
        Assert.Equal("splash2", fx.clip.name);
        Assert.False(p2.activeSelf || tub.On<CircleCollider2D>());
        Assert.Equal("dirty", k2.CuKhoaiTrongBon2.Sprite().name);
        Assert.True(k2.CuKhoaiTrongBon2.On<CircleCollider2D>() && k1.banChai.On<PolygonCollider2D>());
    }

    [Fact]
    public void FirstPotatoPressedBeforeItsHintDoesNotMove()
    {
        New();
        var tub = TubObject();
        var k1 = Potato1(tub, false);
        Engine.Frame();
        // Potato 1's hint is hidden, so pressing it and moving over the tub does nothing: it stays
        // at -4, 2 and the tub's hint stays hidden. A shown hint is what lets a potato be dragged.
        Engine.MouseDown(k1.At());
        Engine.Frame();
        Engine.MouseMove(tub.At());
        Engine.Frame();
        Assert.Equal(new Vector3(-4, 2), k1.At());
        Assert.True(k1.gameObject.activeSelf);
        Assert.False(tub.Child(0).activeSelf);
    }

    [Fact]
    public void ScrubbingCleansAPotatoInTheTub()
    {
        var fx = New();
        var brush = Hinted("banChai", 5, -3, true);
        brush.Add<PolygonCollider2D>();
        // The in-tub potato starts at alpha 1 with its animator off.
        var pot = Hinted("CuKhoaiTrongBon3", 0, -2, false, "CuKhoaiTrongBon3");
        pot.Add<CircleCollider2D>();
        pot.Add<Animator>(false);
        var b = brush.AddComponent<BanChai>();
        (b.CuKhoaiTrongBon3, b.effect, b.audioClip, b.audioClip1) = (pot, Prefab("effect"), Clips("praise", 5), Clip("scrub"));
        Engine.Frame();
        Engine.MouseDown(brush.At());
        Engine.Frame();
        // Each pass moves the brush onto the pot and then away. Each contact takes 0.2 off the
        // pot's alpha (1, then 0.8 after the first), and the scrub ends only when alpha falls
        // below 0, so six passes are needed.
        for (int i = 0; i < 6; i++)
        {
            Engine.MouseMove(pot.At());
            Engine.Frame();
            Engine.MouseMove(new Vector3(3, 1));
            Engine.Frame();
            if (i == 0) Assert.Equal(0.8f, pot.GetComponent<SpriteRenderer>().color.a, 3);
            if (i == 4)
            {
                // 1 - 5 * 0.2 in floats stays just above 0: the sixth contact finishes.
                Assert.Equal("scrub", fx.clip.name);
                Assert.True(brush.On<PolygonCollider2D>());
            }
        }
        // Finishing plays one of the five praise clips, starts the pot's animator, turns off the
        // brush's collider and spawns the effect at the pot.
        Assert.StartsWith("praise", fx.clip.name);
        Assert.True(pot.GetComponent<SpriteRenderer>().color.a < 0 && pot.On<Animator>());
        Assert.False(brush.On<PolygonCollider2D>());
        Assert.Equal(pot.At(), b.effect.At());
        Assert.Equal("effect(Clone)", b.effect.name);
        // On release the brush goes back to 5, -3 within 0.6 s, and its hint stays hidden.
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(5, -3), brush.At());
        Assert.False(brush.Child(0).activeSelf);
    }

    static GameObject InTub(string name, float x, float alpha)
    {
        var pot = Obj(name, x, -2, children: 2);
        // The alpha stands for how dirty the pot still is: 0 and -0.2 let it be taken, 0.2 does
        // not.
        pot.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
        pot.Child(1).AddComponent<SpriteRenderer>();
        pot.Add<Animator>();
        pot.Add<CircleCollider2D>();
        return pot;
    }

    static GameObject Plate(string tag, float x)
    {
        // A plate for one potato, tagged with its own name, with its hint hidden and its collider
        // on.
        var plate = Hinted(tag, x, 1, false, tag);
        plate.Add<PolygonCollider2D>();
        return plate;
    }

    [Fact]
    public void CleanPotatoesGoOntoThePlates()
    {
        var fx = New();
        var nv = Chef();
        var dia = Obj("ChiecDia", 0, 3.5f, children: 1);
        // The big plate's collider starts off; only the last potato's drop turns it on.
        dia.Add<CircleCollider2D>(false);
        dia.AddComponent<ChiecDia>();
        var pot1 = InTub("CuKhoaiTrongBon1", -2, 0);
        var c1 = pot1.AddComponent<CuKhoaiTrongBon1>();
        (c1.CuKhoaiTrenDia1, c1.CuKhoaiSach, c1.audioClip) = (Plate("CuKhoaiTrenDia1", -5), Sprite("clean"), Clip("plate1"));
        c1.KhoaiTay2 = Obj("KhoaiTay2", -6, 4, children: 1);
        c1.KhoaiTay2.Add<PolygonCollider2D>(false);
        var pot4 = InTub("CuKhoaiTrongBon4", 2, -0.2f);
        var c4 = pot4.AddComponent<CuKhoaiTrongBon4>();
        (c4.CuKhoaiTrenDia4, c4.CuKhoaiSach, c4.audioClip) = (Plate("CuKhoaiTrenDia4", 5), c1.CuKhoaiSach, Clip("plate4"));
        Engine.Frame();

        // Pressing a clean pot shows its plate's hint, stops the pot's animator and puts child 1
        // at sorting order 10.
        Engine.MouseDown(pot1.At());
        Engine.Frame();
        Assert.True(c1.CuKhoaiTrenDia1.Child(0).activeSelf);
        Assert.False(pot1.On<Animator>());
        Assert.Equal(10, pot1.Child(1).GetComponent<SpriteRenderer>().sortingOrder);
        Engine.MouseMove(c1.CuKhoaiTrenDia1.At());
        Engine.Frame();
        // Dropping on the plate plays plate1, hides the pot and the plate's hint, and turns the
        // plate's collider off. It puts the clean sprite on the plate and unlocks potato 2 with
        // its hint and collider.
        Engine.MouseUp();
        Engine.Frame();
        Assert.Equal("plate1", fx.clip.name);
        Assert.False(pot1.activeSelf || c1.CuKhoaiTrenDia1.Child(0).activeSelf || c1.CuKhoaiTrenDia1.On<PolygonCollider2D>());
        Assert.Equal("clean", c1.CuKhoaiTrenDia1.Sprite().name);
        Assert.True(c1.KhoaiTay2.Child(0).activeSelf && c1.KhoaiTay2.On<PolygonCollider2D>());

        // Pot 4 ends the washing: chef1 plays and the big plate's collider turns on, but MuiTen1
        // appears only after about a second, not at once.
        Drag(pot4, c4.CuKhoaiTrenDia4.At());
        Assert.False(pot4.activeSelf);
        Assert.Equal("clean", c4.CuKhoaiTrenDia4.Sprite().name);
        Assert.Equal("chef1", fx.clip.name);
        Assert.True(dia.On<CircleCollider2D>());
        Assert.False(nv.MuiTen1.activeSelf);
        Engine.Run(1.1f);
        Assert.True(nv.MuiTen1.activeSelf);
    }

    [Fact]
    public void DirtyPotatoCannotBeTaken()
    {
        New();
        var pot2 = InTub("CuKhoaiTrongBon2", -2, 0.2f);
        var c2 = pot2.AddComponent<CuKhoaiTrongBon2>();
        c2.CuKhoaiTrenDia2 = Plate("CuKhoaiTrenDia2", -5);
        Engine.Frame();
        // At alpha 0.2 the pot still counts as dirty, so pressing and moving it does nothing: it
        // stays at -2, -2, its animator keeps running and the plate's hint stays hidden.
        Engine.MouseDown(pot2.At());
        Engine.Frame();
        Engine.MouseMove(c2.CuKhoaiTrenDia2.At());
        Engine.Frame();
        Assert.Equal(new Vector3(-2, -2), pot2.At());
        Assert.True(pot2.activeSelf && pot2.On<Animator>());
        Assert.False(c2.CuKhoaiTrenDia2.Child(0).activeSelf);
    }

    [Fact]
    public void TapOnThePlateOpensPeelingAndExitLeavesIt()
    {
        New();
        var buoc2 = Obj("Buoc2");
        buoc2.SetActive(false);
        var dia = Hinted("ChiecDia", 0, 3.5f, true);
        dia.Add<CircleCollider2D>();
        var cd = dia.AddComponent<ChiecDia>();
        (cd.Buoc1, cd.Buoc2) = (Obj("Buoc1"), buoc2);
        var exit = Obj("BtnExit", 7, 4);
        exit.Add<BoxCollider2D>();
        var bx = exit.AddComponent<BtnExit>();
        (bx.buoc1, bx.buoc2) = (cd.Buoc1, buoc2);
        Engine.Frame();
        // Tapping the plate hides Buoc1 and shows Buoc2; tapping BtnExit swaps them back.
        Tap(dia);
        Assert.False(cd.Buoc1.activeSelf);
        Assert.True(buoc2.activeSelf);
        Tap(exit);
        Assert.True(cd.Buoc1.activeSelf);
        Assert.False(buoc2.activeSelf);
    }

    [Fact]
    public void PeelingFourPotatoesEndsTheStep()
    {
        var fx = New();
        var nv = Chef();
        var dia = Hinted("ChiecDia", 0, 3.5f, true);
        dia.Add<CircleCollider2D>();
        dia.AddComponent<ChiecDia>();
        // CheckCuKhoai sits where the potato is; each stroke moves the peeler onto it and away
        // again.
        var check = Obj("CheckCuKhoai", 0, -0.3f, tag: "CheckCuKhoai");
        check.Add<BoxCollider2D>();
        var peeler = Obj("CayCao", 5, 0, children: 1);
        peeler.Add<BoxCollider2D>();
        var d1 = peeler.AddComponent<Dragable1>();
        (d1.BanTayChiDan, d1.BanTayChiDanExit) = (Obj("tayCayCao", 5, 1), Obj("tayExit", 7, 4));
        d1.BanTayChiDanExit.SetActive(false);
        var cc = peeler.AddComponent<DragCayCao>();
        (cc.ImgCuKhoai, cc.CuKhoai, cc.posDiemDen) = (Obj("ImgCuKhoai").Add<UnityEngine.UI.Image>(), Obj("CuKhoai", 0, -0.3f), Obj("diemDen", -6, -0.3f));
        (cc.prefabsVoKhoai, cc.CuKhoaiGotRoi, cc.audioClip, cc.audioClip1) = (Prefab("VoKhoai"), Sprite("peeled"), Clip("peel"), Clips("praise", 5));
        (cc.buoc1, cc.buoc2, cc.Group1, cc.Group2) = (Obj("Buoc1"), Obj("Buoc2"), Obj("Group1"), Obj("Group2"));
        cc.buoc1.SetActive(false);
        cc.Group2.SetActive(false);
        (cc.CaiDia, cc.TayChiDanDia, cc.BanTayChiComple) = (dia, dia.Child(0), Obj("BanTayChiComple"));
        cc.BanTayChiComple.SetActive(false);
        var plates = new[] { Hinted("dia1", -6, -3, false), Hinted("dia2", -4, -3, false), Hinted("dia3", -2, -3, false), Hinted("dia4", 2, -3, false) };
        (cc.CuKhoaiTrenDia1, cc.CuKhoaiTrenDia2, cc.CuKhoaiTrenDia3, cc.CuKhoaiTrenDia4) = (plates[0], plates[1], plates[2], plates[3]);
        Engine.Frame();

        Engine.MouseDown(peeler.At());
        Engine.Frame();
        Assert.False(d1.BanTayChiDan.activeSelf);
        // Four potatoes of ten strokes each. Every stroke plays peel, takes 0.1 off fillAmount (1
        // to 0.9 after the first) and drops a peel piece at the check point. After ten strokes the
        // potato slides left past x = -3 within 0.6 s; 2 s later index is one higher and the next
        // potato sits back at 0, -0.3 with the image full again.
        for (int round = 0; round < 4; round++)
        {
            for (int i = 0; i < 10; i++)
            {
                Engine.MouseMove(check.At());
                Engine.Frame();
                Engine.MouseMove(new Vector3(3, 2));
                Engine.Frame();
                if (round == 0 && i == 0)
                {
                    Assert.Equal("peel", fx.clip.name);
                    Assert.Equal(0.9f, cc.ImgCuKhoai.fillAmount, 3);
                    Assert.Equal(check.At(), cc.prefabsVoKhoai.At());
                }
            }
            // The fourth potato ends the step, so the test skips the wait for a next potato.
            if (round == 3) break;
            Engine.Run(0.6f);
            Assert.True(cc.CuKhoai.At().x < -3);
            Engine.Run(2);
            Assert.Equal(round + 1, cc.index);
            Assert.Equal(1, cc.ImgCuKhoai.fillAmount);
            Assert.Equal(new Vector3(0, -0.3f), cc.CuKhoai.At());
        }
        // The step's end swaps buoc2 and Group1 for buoc1 and Group2, and turns off the plate's
        // hint and collider. It also gives all four plates the peeled sprite, shows
        // BanTayChiComple and plays a praise clip.
        Assert.True(cc.buoc1.activeSelf && cc.Group2.activeSelf && cc.BanTayChiComple.activeSelf);
        Assert.False(cc.buoc2.activeSelf || cc.Group1.activeSelf || dia.Child(0).activeSelf || dia.On<CircleCollider2D>());
        Assert.All(plates, p => Assert.Equal("peeled", p.Sprite().name));
        Assert.StartsWith("praise", fx.clip.name);
        // MuiTen2 appears about a second after the step ends.
        Engine.Run(1.1f);
        Assert.True(nv.MuiTen2.activeSelf);
        // Releasing still returns the peeler to 5, 0 and shows its hint again.
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(5, 0), peeler.At());
        Assert.True(d1.BanTayChiDan.activeSelf && peeler.Child(0).activeSelf);
    }

    [Fact]
    public void RinsedVegetablesGoOntoTheBoard()
    {
        var fx = New();
        var dao = Hinted("dao", 6, -3, false);
        dao.Add<CircleCollider2D>(false);
        var board = Hinted("cuKhoaiSach", 0, -2, false, "CuKhoaiSach");
        board.Add<CircleCollider2D>();
        // Both boards are given the same knife; the potato's arrival is what turns on the knife's
        // hint and collider.
        board.AddComponent<CuKhoaiSach>().dao = dao;
        var potato = Hinted("DragCuKhoaiSach", -4, 2, true);
        potato.Add<PolygonCollider2D>();
        var dp = potato.AddComponent<DragCuKhoaiSach>();
        (dp.cuKhoaiSach, dp.spCuKhoaiSach, dp.audioClip) = (board, Sprite("cleanPotato"), Clip("potato"));
        var mushBoard = Hinted("cayNamSach", 3, 1, false, "CayNamSach");
        mushBoard.Add<CircleCollider2D>(false);
        mushBoard.AddComponent<CayNamSach>().dao = dao;
        var mush = Hinted("DragCayNam", -2, 3, true);
        mush.Add<PolygonCollider2D>();
        var dm = mush.AddComponent<DragCayNam>();
        (dm.cayNamSach, dm.spCayNamSach, dm.audioClip) = (mushBoard, Sprite("cleanMushroom"), Clips("mushroom", 5));
        Engine.Frame();

        // Dropped on its board, the potato plays its clip, puts the clean sprite on the board,
        // hides itself and the board's hint, and enables the knife.
        Drag(potato, board.At());
        Engine.Frame();
        Assert.Equal("potato", fx.clip.name);
        Assert.Equal("cleanPotato", board.Sprite().name);
        Assert.False(potato.activeSelf || board.Child(0).activeSelf);
        Assert.True(dao.Child(0).activeSelf && dao.On<CircleCollider2D>());

        // Pressing the mushroom shows and enables its board, which starts off, and hides the
        // mushroom's own hint. A release elsewhere undoes all three within 0.6 s and returns the
        // mushroom to -2, 3.
        Engine.MouseDown(mush.At());
        Engine.Frame();
        Assert.True(mushBoard.Child(0).activeSelf && mushBoard.On<CircleCollider2D>());
        Assert.False(mush.Child(0).activeSelf);
        Engine.MouseMove(new Vector3(-4, -2));
        Engine.Frame();
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.False(mushBoard.Child(0).activeSelf || mushBoard.On<CircleCollider2D>());
        Assert.True(mush.Child(0).activeSelf);
        Assert.Equal(new Vector3(-2, 3), mush.At());
        Drag(mush, mushBoard.At());
        // The mushroom plays one of the five mushroom clips.
        Assert.StartsWith("mushroom", fx.clip.name);
        Assert.Equal("cleanMushroom", mushBoard.Sprite().name);
        Assert.False(mush.activeSelf || mushBoard.Child(0).activeSelf);
    }

    [Fact]
    public void KnifeCutsThePotatoThenTheMushroom()
    {
        var fx = New();
        var knife = Hinted("dao", 6, -3, false);
        knife.Add<CircleCollider2D>();
        knife.Add<Animator>();
        var d = knife.AddComponent<Dao>();
        d.audioClip = Clip("cut");
        d.cuKhoaiSach = Hinted("cuKhoaiSach", 0, -2, false, "CuKhoaiSach");
        d.cuKhoaiSach.GetComponent<SpriteRenderer>().sprite = Sprite("potato");
        d.cuKhoaiSach.Add<CircleCollider2D>();
        // In the potato frames, children 0 and 1 start with animator and collider off, and the
        // frame itself stays hidden until the cut ends.
        d.frameCuKhoai = Hinted("frameCuKhoai", 0, -2, true, children: 2);
        d.frameCuKhoai.Child(1).SetActive(true);
        for (int i = 0; i < 2; i++)
        {
            d.frameCuKhoai.Child(i).Add<Animator>(false);
            d.frameCuKhoai.Child(i).Add<PolygonCollider2D>(false);
        }
        d.frameCuKhoai.SetActive(false);
        (d.khoaiLat1, d.khoaiLat2, d.spFramCayNamSach) = (Sprite("slice1"), Sprite("slice2"), Sprite("mushroomSlices"));
        d.cayNamSach = Hinted("cayNamSach", 3, 1, false, "CayNamSach");
        d.cayNamSach.Add<CircleCollider2D>();
        d.cayNamSach.AddComponent<CayNamSach>().dao = knife;
        d.frameCayNamSach = Hinted("frameCayNamSach", 3, 1, false, children: 4);
        d.frameCayNamSach.Add<Animator>(false);
        d.frameCayNamSach.Add<CircleCollider2D>(false);
        d.frameCayNamSach.SetActive(false);
        Engine.Frame();

        // The potato cut plays cut once. After about a second the board's sprite is cleared, the
        // frame shows and the knife and board colliders go off. Child 1 then takes slice2, child
        // 0's animator starts and child 1's collider comes on.
        Drag(knife, d.cuKhoaiSach.At());
        Assert.Equal("cut", fx.clip.name);
        Engine.Run(1.05f);
        Assert.Null(d.cuKhoaiSach.Sprite());
        Assert.True(d.frameCuKhoai.activeSelf);
        Assert.False(knife.On<CircleCollider2D>() || d.cuKhoaiSach.On<CircleCollider2D>());
        Assert.Equal("slice2", d.frameCuKhoai.Child(1).Sprite().name);
        Assert.True(d.frameCuKhoai.Child(0).On<Animator>() && d.frameCuKhoai.Child(1).On<PolygonCollider2D>());

        // The mushroom comes onto the board, as DragCayNam leaves it: the knife is called again.
        d.cayNamSach.GetComponent<SpriteRenderer>().sprite = Sprite("mushroom");
        // CayNamSach.check is static, so it stays true for any later test in the same run.
        CayNamSach.check = true;
        Engine.Frame();
        Assert.True(knife.Child(0).activeSelf && knife.On<CircleCollider2D>());
        // The mushroom cut loops the cut clip for about 1.5 s. It then clears the board's sprite
        // and shows the slices frame with animator and collider on, child 3 taking the mushroom
        // slices sprite.
        Drag(knife, d.cayNamSach.At());
        Assert.True(fx.loop && fx.isPlaying);
        Engine.Run(1.55f);
        Assert.False(fx.isPlaying || d.cayNamSach.On<CircleCollider2D>() || knife.On<CircleCollider2D>());
        Assert.Null(d.cayNamSach.Sprite());
        Assert.True(d.frameCayNamSach.activeSelf && d.frameCayNamSach.On<Animator>() && d.frameCayNamSach.On<CircleCollider2D>());
        Assert.Equal("mushroomSlices", d.frameCayNamSach.Child(3).Sprite().name);
    }

    // A cut piece: hint child 0 and three sprite children, an Animator, a collider to take it by.
    static GameObject Piece<T>(string name, float x, bool taken) where T : Collider2D, new()
    {
        var go = Hinted(name, x, -3, taken, children: 4);
        go.Add<Animator>();
        // taken shows the hint and enables the collider, marking the piece that can be moved
        // first.
        go.Add<T>(taken);
        return go;
    }

    /// <summary>
    /// Thirteen children: hint 0, then one slot for each piece set on the plate. ChiecDia2 uses 1
    /// to 8 for the potato slices; ChiecDia1 uses 5 to 8 for the mushrooms, 9 for the onion and 10
    /// to 12 for the garlic.
    /// </summary>
    static GameObject Plate1(string tag) => Hinted(tag, 2, 2, false, tag, 13);

    [Fact]
    public void PotatoSlicesGoOntoPlate2()
    {
        var fx = New();
        var plate = Plate1("ChiecDia2");
        plate.Add<CircleCollider2D>();
        // The board's collider starts off and is turned on once all eight slices are on the plate.
        var board = Obj("cuKhoaiSach", 7, 3);
        board.Add<CircleCollider2D>(false);
        var next = new[] { Piece<PolygonCollider2D>("cuKhoaiTrenDia2", 6, false), Piece<PolygonCollider2D>("cuKhoaiTrenDia3", 6, false),
            Piece<PolygonCollider2D>("cuKhoaiTrenDia4", 6, false), Piece<PolygonCollider2D>("cayNam1", 6, false) };
        var dia3 = Obj("chiecdia3", 7, -1);
        var slices = new KhoaiCat1[8];
        for (int i = 0; i < 8; i++)
        {
            // All eight slices hold the same plate and the same four next pieces, spaced 1.5 apart
            // from x = -7.
            var k = slices[i] = Piece<PolygonCollider2D>("khoaiLat" + i, -7 + 1.5f * i, true).AddComponent<KhoaiCat1>();
            (k.chiecDia, k.cuKhoaiTrenDia2, k.cuKhoaiTrenDia3, k.cuKhoaiTrenDia4, k.cayNam1) = (plate, next[0], next[1], next[2], next[3]);
            (k.cuKhoaiSach, k.chiecdia3, k.audioClip) = (board, dia3, Clip("slice"));
        }
        Engine.Frame();
        // A slice released off the plate returns to its start, and the plate's hint hides again.
        Engine.MouseDown(slices[0].At());
        Engine.Frame();
        Assert.True(plate.Child(0).activeSelf);
        Engine.MouseMove(new Vector3(0, 0));
        Engine.Frame();
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(-7, -3), slices[0].At());
        Assert.False(plate.Child(0).activeSelf);

        // Each slice fills slot i + 1 and loses its sprite and collider. Every second slice
        // unlocks the next piece: slices 0 and 1 unlock cuKhoaiTrenDia2, 2 and 3 unlock
        // cuKhoaiTrenDia3, and so on to cayNam1 after slice 7. After slices 2, 4 and 6 that next
        // piece is still hidden.
        for (int i = 0; i < 8; i++)
        {
            Drag(slices[i].gameObject, plate.At());
            Assert.True(plate.Child(i + 1).activeSelf);
            Assert.Null(slices[i].gameObject.Sprite());
            Assert.False(slices[i].gameObject.On<PolygonCollider2D>());
            if (i % 2 == 1) Assert.True(next[i / 2].Child(0).activeSelf && next[i / 2].On<PolygonCollider2D>());
            else if (i > 0) Assert.False(next[i / 2].Child(0).activeSelf);
        }
        Assert.Equal("slice", fx.clip.name);
        Assert.True(board.On<CircleCollider2D>());
        // 0.3 s after the eighth slice, chiecdia3 has moved to 2.91, -1.96.
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(2.91f, -1.96f), dia3.At());
    }

    [Fact]
    public void MushroomsThenTheOnionGoOntoPlate1()
    {
        var fx = New();
        var plate = Plate1("ChiecDia1");
        plate.Add<CircleCollider2D>(false);
        var mushrooms = new GameObject[4];
        // Only the first mushroom starts with its hint and collider; each drop unlocks the next,
        // and the fourth unlocks the onion.
        for (int i = 0; i < 4; i++) mushrooms[i] = Piece<PolygonCollider2D>("namTrenDia" + (i + 1), -7 + 2 * i, i == 0);
        var onion = Piece<PolygonCollider2D>("hanh", 1, false);
        onion.Add<CircleCollider2D>(false);
        var cuToi1 = Piece<CircleCollider2D>("cuToi1", 4, false);
        for (int i = 0; i < 4; i++)
        {
            mushrooms[i].Add<CircleCollider2D>(false);
            var n = mushrooms[i].AddComponent<NamCat>();
            (n.chiecDia1, n.namTrenDia2, n.namTrenDia3, n.namTrenDia4, n.hanh) = (plate, mushrooms[1], mushrooms[2], mushrooms[3], onion);
            n.audioClip = Clip("mushroom");
        }
        var h = onion.AddComponent<HanhCat>();
        (h.chiecDia1, h.cuToi1, h.audioClip) = (plate, cuToi1, Clip("onion"));
        Engine.Frame();

        for (int i = 0; i < 4; i++)
        {
            // Pressing a mushroom enables the plate, shows the plate's hint and stops the
            // mushroom's animator. The drop fills slot 5 + i and clears the mushroom's child 3
            // sprite.
            Engine.MouseDown(mushrooms[i].At());
            Engine.Frame();
            Assert.True(plate.On<CircleCollider2D>() && plate.Child(0).activeSelf);
            Assert.False(mushrooms[i].On<Animator>());
            Engine.MouseMove(plate.At());
            Engine.Frame();
            Engine.MouseUp();
            Engine.Frame();
            Assert.Equal("mushroom", fx.clip.name);
            Assert.True(plate.Child(5 + i).activeSelf);
            Assert.Null(mushrooms[i].Child(3).Sprite());
            var following = i < 3 ? mushrooms[i + 1] : onion;
            Assert.True(following.Child(0).activeSelf && following.On<PolygonCollider2D>());
        }
        // The onion fills slot 9 and unlocks the first garlic clove.
        Drag(onion, plate.At());
        Assert.Equal("onion", fx.clip.name);
        Assert.True(plate.Child(9).activeSelf && cuToi1.Child(0).activeSelf && cuToi1.On<CircleCollider2D>());
        Assert.False(onion.Child(0).activeSelf);
    }

    [Fact]
    public void GarlicGoesOntoPlate1AndTheTableIsCleared()
    {
        var fx = New();
        var plate = Plate1("ChiecDia1");
        plate.Add<CircleCollider2D>(false);
        var cloves = new GameObject[3];
        for (int i = 0; i < 3; i++) cloves[i] = Piece<CircleCollider2D>("cuToi" + (i + 1), -7 + 2 * i, i == 0);
        // These objects are moved once the garlic is done; only dia3, maysaySinhTo and dao are
        // checked.
        var others = new[] { Obj("dia3", 7, 4), Obj("dia4", 7, 4), Obj("thot", 7, 4), Obj("maysaySinhTo", 7, 4), Obj("dao", 7, 4) };
        foreach (var clove in cloves)
        {
            var c = clove.AddComponent<CuToiCat>();
            (c.chiecDia, c.cuToiTrenDia2, c.cuToiTrenDia3, c.audioClip) = (plate, cloves[1], cloves[2], Clip("garlic"));
            (c.dia3, c.dia4, c.thot, c.maysaySinhTo, c.dao) = (others[0], others[1], others[2], others[3], others[4]);
        }
        Engine.Frame();
        for (int i = 0; i < 3; i++)
        {
            // Clove i fills slot 10 + i. Each drop leaves the clove's and the plate's colliders
            // off and unlocks the next clove.
            Drag(cloves[i], plate.At());
            Assert.True(plate.Child(10 + i).activeSelf);
            Assert.False(cloves[i].On<CircleCollider2D>() || plate.On<CircleCollider2D>());
            if (i < 2) Assert.True(cloves[i + 1].Child(0).activeSelf && cloves[i + 1].On<CircleCollider2D>());
        }
        Assert.Equal("garlic", fx.clip.name);
        // 0.6 s after the third clove, dia3 sits at 2.91, -4, the blender at -1, -0.5 and the
        // knife at 1, -4.
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(2.91f, -4), others[0].At());
        Assert.Equal(new Vector3(-1, -0.5f), others[3].At());
        Assert.Equal(new Vector3(1, -4), others[4].At());
    }

    static GameObject Animated(string name, bool on = true)
    {
        var go = Obj(name, 7, 4);
        // The Animator is enabled unless on is false; the tests read whether a script has turned
        // it on.
        go.Add<Animator>(on);
        return go;
    }

    [Fact]
    public void BlenderMakesTheSauceAndPoursItIntoTheYellowBowl()
    {
        var fx = New();
        var nv = Chef();
        var blender = Obj("MaySaySinhTo", -1, -0.5f, tag: "MaySaySinhTo", children: 5);
        // The lid hint sits under blender child 0 and doubles as the chef's MuiTen3.
        var lid = nv.MuiTen3 = Obj("tayNap", -1, -0.5f, blender.Child(0));
        lid.SetActive(false);
        blender.Child(0).SetActive(true);
        var start = blender.Child(1);
        start.SetActive(true);
        blender.Child(3).SetActive(true);
        // The start button has its own hint, tayStart, which starts hidden.
        start.transform.position = new Vector3(-1, -1.5f);
        Obj("tayStart", -1, -1.5f, start).SetActive(false);
        blender.Add<BoxCollider2D>(false);
        blender.Add<Animator>();
        start.Add<CircleCollider2D>(false);
        var bowl = Obj("BatVang", 7, -4, tag: "BatVang", children: 1);
        bowl.Add<CircleCollider2D>(false);
        bowl.AddComponent<BatVang>().chiTayBatXanh = Obj("chiTayBatXanh");
        var m = blender.AddComponent<MaySaySinhTo>();
        (m.batVang, m.batXanh, m.nuocCaChua, m.audioClip, m.audioClip1) = (bowl, Obj("batXanh", -7, 4), Animated("nuocCaChua"), Clip("lid"), Clip("pour"));
        m.dia4 = Obj("dia4", 4, -3, children: 2);
        m.dia4.Child(1).SetActive(true);
        m.dia4.Add<CircleCollider2D>(false);
        var d4 = m.dia4.AddComponent<Dia4>();
        (d4.bantayMaySaySinhTo, d4.caChuaTrongMaySay, d4.bantayNapSinhTo, d4.maySaySinhTo, d4.audioClip) = (Obj("bantayMay"), Obj("caChua"), lid, blender, Clip("tomatoes"));
        d4.bantayMaySaySinhTo.SetActive(false);
        d4.caChuaTrongMaySay.SetActive(false);
        d4.caChuaTrongMaySay.AddComponent<SpriteRenderer>();
        var s = start.AddComponent<StartMaySaySinho>();
        (s.cachuaTrongMayXay, s.cachuaXay, s.dia4, s.batvang, s.audioClip) = (d4.caChuaTrongMaySay, Sprite("blended"), m.dia4, bowl, Clip("blend"));
        // After the first frame chef3 is playing, and about a second later the lid hint and the
        // blender's collider come on.
        Engine.Frame();
        Assert.Equal("chef3", fx.clip.name);
        Engine.Run(1.05f);
        Assert.True(lid.activeSelf && blender.On<BoxCollider2D>());

        // The first tap opens the lid: lid plays, the tomato plate dia4 gets its hint and
        // collider, and the lid hint hides.
        Tap(blender);
        Assert.Equal("lid", fx.clip.name);
        Assert.True(m.dia4.Child(0).activeSelf && m.dia4.On<CircleCollider2D>());
        Assert.False(lid.activeSelf);
        // dia4 released away from the blender returns to 4, -3 with its hint.
        Engine.MouseDown(m.dia4.At());
        Engine.Frame();
        Engine.MouseMove(new Vector3(3, 2));
        Engine.Frame();
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(4, -3), m.dia4.At());
        Assert.True(m.dia4.Child(0).activeSelf);
        // Dropped on the blender, dia4 moves to -0.3, 1.2 within 0.25 s and plays tomatoes, then
        // tilts to 35–40 degrees by 1.2 s. By 1.3 s it has emptied: the tomatoes in the blender
        // show and dia4's child 1 hides. By 2.1 s it rests at 3, -2, not at its start, and
        // trangthai reads trangthai2.
        Drag(m.dia4, blender.At());
        Assert.False(m.dia4.On<CircleCollider2D>() || blender.On<BoxCollider2D>());
        Engine.Run(0.25f);
        Assert.Equal(new Vector3(-0.3f, 1.2f), m.dia4.At());
        Assert.Equal("tomatoes", fx.clip.name);
        Engine.Run(0.95f);
        Assert.InRange(m.dia4.transform.rotation.eulerAngles.z, 35, 40);
        Engine.Run(0.1f);
        Assert.True(d4.caChuaTrongMaySay.activeSelf);
        Assert.False(m.dia4.Child(1).activeSelf);
        Engine.Run(0.8f);
        Assert.Equal(new Vector3(3, -2), m.dia4.At());
        Assert.True(lid.activeSelf && blender.On<BoxCollider2D>());
        Assert.Equal("trangthai2", MaySaySinhTo.trangthai);

        // In trangthai2 a tap closes the lid, and about a second later the start hint shows.
        // Tapping start hides that hint, and 0.6 s later the blend clip loops for about six
        // seconds. After that the tomatoes show the blended sprite and trangthai reads trangthai3.
        Tap(blender);
        Assert.Equal("lid", fx.clip.name);
        Engine.Run(1.05f);
        Assert.True(start.Child(0).activeSelf);
        Tap(start);
        Assert.False(start.Child(0).activeSelf);
        Engine.Run(0.6f);
        Assert.True(fx.clip.name == "blend" && fx.loop && fx.isPlaying);
        Engine.Run(6);
        Assert.False(fx.isPlaying);
        Assert.Equal("blended", d4.caChuaTrongMaySay.Sprite().name);
        Assert.Equal("trangthai3", MaySaySinhTo.trangthai);
        // 0.3 s later dia4 is at 6, -2 and the yellow bowl at 1.2, -1.9, and blender child 2 and
        // the blender's collider are on for the pour.
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(6, -2), m.dia4.At());
        Assert.Equal(new Vector3(1.2f, -1.9f), bowl.At());
        Assert.True(blender.Child(2).activeSelf && blender.On<BoxCollider2D>());

        // Dropped on the bowl, the blender moves to 2.7, -1 and tilts 60 degrees by 1.1 s, with
        // child 4 shown and pour playing. A second later children 3 and 4 hide, child 3 being
        // scaled to 0.9, 2.5, 0. After 0.8 s more the blender is back at 7, -1, the blue bowl is
        // at -1, -0.8, the yellow bowl's hint and collider are off and chef4 plays; MuiTen4 shows
        // within three seconds.
        Drag(blender, bowl.At());
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(2.7f, -1), blender.At());
        Assert.Equal(60, blender.transform.rotation.eulerAngles.z);
        Assert.True(blender.Child(4).activeSelf);
        Assert.Equal("pour", fx.clip.name);
        Engine.Run(1.05f);
        Assert.False(blender.Child(3).activeSelf || blender.Child(4).activeSelf);
        Assert.Equal(new Vector3(0.9f, 2.5f, 0), blender.Child(3).transform.localScale);
        Engine.Run(0.8f);
        Assert.Equal(new Vector3(7, -1), blender.At());
        Assert.Equal(new Vector3(-1, -0.8f), m.batXanh.At());
        Assert.False(bowl.Child(0).activeSelf || bowl.On<CircleCollider2D>());
        Assert.Equal("chef4", fx.clip.name);
        Engine.Run(3);
        Assert.True(nv.MuiTen4.activeSelf);
    }

    [Fact]
    public void YellowBowlAndBigPlateAreMixedThenPlate2GoesToTheShelf()
    {
        var fx = New();
        var blue = Obj("batXanh", -1, -0.8f, tag: "BatXanh", children: 1);
        blue.Add<CircleCollider2D>();
        var yellow = Obj("batVang", 1.2f, -1.9f, children: 1);
        yellow.Child(0).SetActive(true);
        yellow.Add<CircleCollider2D>(false);
        var bv = yellow.AddComponent<BatVang>();
        (bv.chiTayBatXanh, bv.nuocCachua, bv.nuocCaChuaTo, bv.audioClip) = (Obj("chiTay"), Animated("nuocCachua"), Animated("nuocCaChuaTo"), Clip("yellow"));
        var dia1 = Obj("dia1", 5, 2, children: 13);
        // Children 5 to 12 stand for the mushrooms, onion and garlic already on plate 1, in the
        // slots the plate-1 tests fill.
        for (int i = 5; i < 13; i++) dia1.Child(i).SetActive(true);
        dia1.Add<CircleCollider2D>(false);
        var cd = dia1.AddComponent<ChiecDia>();
        bv.dia1 = dia1;
        (cd.banTayChiBatXanh, cd.thapcam, cd.nuocSotCaChua, cd.audioClip, cd.audioClip1) = (Obj("tayChi"), Obj("thapcam"), Animated("nuocSot"), Clip("plate"), Clip("mixer"));
        cd.thapcam.SetActive(false);
        cd.mayDanhTrung = Obj("mayDanhTrung", -7, 4, children: 1);
        cd.mayDanhTrung.Child(0).SetActive(true);
        cd.mayDanhTrung.Child(0).Add<Animator>(false);
        cd.dia2 = Obj("dia2", -5, -3, children: 1);
        cd.dia2.Add<CircleCollider2D>();
        var shelf = Obj("keKhoaiTay", -5, 2, tag: "KeKhoaiTay");
        shelf.Add<BoxCollider2D>();
        var d2 = cd.dia2.AddComponent<Dia2>();
        (d2.tayChiKeKT, d2.batVang, d2.noi, d2.batXanh, d2.audioClip) = (Obj("tayChiKeKT"), yellow, Obj("noi", 7, -4), blue, Clip("shelf"));
        d2.tayChiKeKT.SetActive(false);
        Engine.Frame();
        // Before the mixing is done, dragging dia2 to the shelf does nothing: it stays at -5, -3
        // and the shelf hint stays hidden.
        Engine.MouseDown(cd.dia2.At());
        Engine.Frame();
        Engine.MouseMove(shelf.At());
        Engine.Frame();
        Engine.MouseUp();
        Engine.Frame();
        Assert.Equal(new Vector3(-5, -3), cd.dia2.At());
        Assert.False(d2.tayChiKeKT.activeSelf);

        // The yellow bowl pours into the blue one: by 1.45 s it is at 0.2, 0.4, tilted 45–50
        // degrees. 1.6 s later it is back at 1.2, -1.9 with yellow played, plate 1's hint shown
        // and cd.check still false.
        Drag(yellow, blue.At());
        Engine.Run(1.45f);
        Assert.Equal(new Vector3(0.2f, 0.4f), yellow.At());
        Assert.InRange(yellow.transform.rotation.eulerAngles.z, 45, 50);
        Engine.Run(1.6f);
        Assert.Equal("yellow", fx.clip.name);
        Assert.Equal(new Vector3(1.2f, -1.9f), yellow.At());
        Assert.True(dia1.Child(0).activeSelf);
        Assert.False(cd.check);

        Engine.Frame();
        // Plate 1 tips 30 degrees into the blue bowl, plays plate, shows thapcam and hides slots 5
        // and 12. 0.6 s on, the plate is at 6, -0.95 and the mixer at -1.65, 1.2, running its
        // animator and the looping mixer clip for about five seconds. The mixer then moves to
        // -5.55, 1.652, and dia2 gets its hint with Dia2.checkDia set.
        Drag(dia1, blue.At());
        Engine.Run(1.6f);
        Assert.Equal(30, dia1.transform.rotation.eulerAngles.z);
        Assert.Equal("plate", fx.clip.name);
        Assert.True(cd.thapcam.activeSelf);
        Assert.False(dia1.Child(5).activeSelf || dia1.Child(12).activeSelf);
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(6, -0.95f), dia1.At());
        Assert.Equal(new Vector3(-1.65f, 1.2f), cd.mayDanhTrung.At());
        Assert.True(cd.mayDanhTrung.Child(0).On<Animator>() && fx.clip.name == "mixer" && fx.loop && fx.isPlaying);
        Engine.Run(5);
        Assert.False(fx.isPlaying || cd.mayDanhTrung.Child(0).On<Animator>());
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(-5.55f, 1.652f), cd.mayDanhTrung.At());
        Assert.True(cd.dia2.Child(0).activeSelf && Dia2.checkDia);

        // Once checkDia is set, dia2 dropped on the shelf plays shelf and within 1.1 s sits at
        // 1.29, 0.77 at half scale. Meanwhile the yellow bowl moves to 1.29, -4 and the pot to
        // 2.15, -1.38, and the blue bowl's hint and BatXanh.check2 come on.
        Drag(cd.dia2, shelf.At());
        Assert.Equal("shelf", fx.clip.name);
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(1.29f, 0.77f), cd.dia2.At());
        Assert.Equal(new Vector3(0.5f, 0.5f), cd.dia2.transform.localScale);
        Assert.Equal(new Vector3(1.29f, -4), yellow.At());
        Assert.Equal(new Vector3(2.15f, -1.38f), d2.noi.At());
        Assert.True(blue.Child(0).activeSelf && BatXanh.check2);
    }

    [Fact]
    public void TheSauceIsSeasonedCookedAndTakenToTheShelf()
    {
        var fx = New();
        var nv = Chef();
        var pot = Obj("noi", 2.15f, -1.38f, tag: "Noi", children: 1);
        var blue = Obj("batXanh", -1, -0.8f, tag: "BatXanh", children: 1);
        var pepper = Obj("pepper", -6.85f, -0.89f, children: 1);
        var salt = Obj("salt", -5.68f, -0.24f, children: 1);
        var stove = Obj("bepGa", -4.72f, -3.88f, tag: "BepGa", children: 1);
        var shelf = Obj("keNuocSot", 5, 2, tag: "KeNuocSot", children: 1);
        foreach (var go in new[] { pot, blue, pepper, salt, stove, shelf }) go.Add<CircleCollider2D>(false);
        stove.AddComponent<BepGa>();
        shelf.AddComponent<KeNuocSot>();
        var sauce = Animated("nuocSot");
        var bx = blue.AddComponent<BatXanh>();
        (bx.banTayChiDanNoi, bx.banTayGiaViDuong, bx.tayChiKeNuocSOt, bx.giaViPeper, bx.giaViSalt, bx.bepGa) = (pot.Child(0), pepper.Child(0), shelf.Child(0), pepper, salt, stove);
        (bx.nuocSotCaChuaBX, bx.nuocSotCaChuaNoi, bx.buttonNext, bx.effect, bx.audioClip, bx.audioClip1) = (sauce, sauce, Animated("btnNext", false), Prefab("win"), Clip("shelf"), Clip("pourBlue"));
        var pp = pepper.AddComponent<Pepper>();
        (pp.bantayChiNoi, pp.bantayChiSalt, pp.effectDuong, pp.audioClip) = (pot.Child(0), salt.Child(0), Prefab("pepperEffect"), Clip("pepper"));
        var sl = salt.AddComponent<Salt>();
        (sl.bantayChiNoi, sl.effectDuong, sl.audioClip) = (pot.Child(0), Prefab("saltEffect"), Clip("salt"));
        var n = pot.AddComponent<Noi>();
        (n.bantayChiBepGa, n.effecKhoi, n.chiecThia, n.lua, n.pepeper, n.salt, n.bepga, n.batXanh) = (stove.Child(0), Prefab("smoke"), Animated("thia", false), Obj("lua"), pepper, salt, stove, blue);
        (n.nuocsotTO, n.nuocCaChua, n.audioClip, n.audioClip1) = (sauce, sauce, Clip("pourBack"), Clip("stir"));
        n.lua.SetActive(false);
        Engine.Frame();
        // Before BatXanh.check2 is set, dragging the blue bowl to the pot does nothing.
        Engine.MouseDown(blue.At());
        Engine.Frame();
        Engine.MouseMove(pot.At());
        Engine.Frame();
        Engine.MouseUp();
        Engine.Frame();
        Assert.Equal(new Vector3(-1, -0.8f), blue.At());

        // check2 and the blue hint are set as the yellow-bowl test leaves them; check2 is static,
        // so it stays set for later tests in the run.
        BatXanh.check2 = true;
        blue.Child(0).SetActive(true);
        Engine.Frame();
        // The blue bowl pours into the pot at -40 degrees with pourBlue by 1.1 s. 2.2 s later it
        // sits at -6.31, -1.25, the stove has moved to -0.2, -1.2 and the pepper's hint is on.
        Drag(blue, pot.At());
        Engine.Run(1.1f);
        Assert.Equal(-40, blue.transform.rotation.eulerAngles.z);
        Assert.Equal("pourBlue", fx.clip.name);
        Engine.Run(2.2f);
        Assert.Equal(new Vector3(-6.31f, -1.25f), blue.At());
        Assert.Equal(new Vector3(-0.2f, -1.2f), stove.At());
        Assert.True(pepper.Child(0).activeSelf);

        // The pepper tilts to -110 degrees and loops its clip, its effect spawned at sorting order
        // 5. 1.5 s later the effect field reads null, the salt hint is on and the sound has
        // stopped; the pepper then ends at -2.1, -0.89.
        Drag(pepper, pot.At());
        Engine.Run(1);
        Assert.Equal(-110, pepper.transform.rotation.eulerAngles.z);
        Assert.True(fx.clip.name == "pepper" && fx.loop && fx.isPlaying);
        Assert.Equal(5, pp.effectDuong.GetComponent<Renderer>().sortingOrder);
        Engine.Run(1.5f);
        Assert.True(pp.effectDuong == null && salt.Child(0).activeSelf);
        Assert.False(fx.isPlaying);
        Engine.Run(0.55f);
        Assert.Equal(new Vector3(-2.1f, -0.89f), pepper.At());
        // The salt step takes about 3.3 s in all, ending at -1.6, -0.24 with salt played and the
        // pot's hint on.
        Drag(salt, pot.At());
        Engine.Run(3.3f);
        Assert.Equal(new Vector3(-1.6f, -0.24f), salt.At());
        Assert.Equal("salt", fx.clip.name);
        Assert.True(pot.Child(0).activeSelf);

        // On the stove the pot moves to -0.22, -0.14, lights the fire, stirs with the spoon and
        // plays stir, with the smoke at sorting order 3. Six seconds later all of these stop. 1.1
        // s after that the pot, blue bowl, stove and pepper are back in place, the pot's hint is
        // on and Noi.dem is 1.
        Drag(pot, stove.At());
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(-0.22f, -0.14f), pot.At());
        Assert.True(n.lua.activeSelf && n.chiecThia.On<Animator>() && fx.clip.name == "stir" && fx.isPlaying);
        Assert.Equal(3, n.effecKhoi.GetComponent<Renderer>().sortingOrder);
        Engine.Run(6);
        Assert.False(fx.isPlaying || n.lua.activeSelf || n.effecKhoi.activeSelf || n.chiecThia.On<Animator>());
        Engine.Run(1.1f);
        Assert.Equal(new Vector3(2.15f, -1.38f), pot.At());
        Assert.Equal(new Vector3(0, -1.2f), blue.At());
        Assert.Equal(new Vector3(-4.72f, -3.88f), stove.At());
        Assert.Equal(new Vector3(-6.85f, -0.89f), pepper.At());
        Assert.True(pot.Child(0).activeSelf);
        Assert.Equal(1, Noi.dem);

        // Pouring back tilts the pot 40 degrees with pourBack. chef5 follows a second later, and
        // after two more seconds the pot has left to 8, 0.5 and MuiTen5 shows.
        Drag(pot, blue.At());
        Engine.Run(1.1f);
        Assert.Equal(40, pot.transform.rotation.eulerAngles.z);
        Assert.Equal("pourBack", fx.clip.name);
        Engine.Run(1.1f);
        Assert.Equal("chef5", fx.clip.name);
        Engine.Run(2);
        Assert.Equal(new Vector3(8, 0.5f), pot.At());
        Assert.True(nv.MuiTen5.activeSelf);

        // The bowl on the shelf plays shelf and within 0.6 s sits at -0.9, 0.9 at half scale, with
        // both hints hidden, the next button's animator running and the win effect at the origin.
        Drag(blue, shelf.At());
        Assert.Equal("shelf", fx.clip.name);
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(-0.9f, 0.9f), blue.At());
        Assert.Equal(new Vector3(0.5f, 0.5f), blue.transform.localScale);
        Assert.False(shelf.Child(0).activeSelf || blue.Child(0).activeSelf);
        Assert.True(bx.buttonNext.On<Animator>() && bx.effect.At() == new Vector3(0, 0));
    }

    [Fact]
    public void WalkingCharacterComesWaitsAndLeaves()
    {
        var fx = New();
        var nv = Obj("MoveNV", -8, -0.2f, children: 2);
        nv.Child(1).Add<Animator>(false);
        var mv = nv.AddComponent<MoveNV>();
        (mv.timeDelay, mv.audioClip, mv.nextStep, mv.btnNextLv, mv.nvNoi, mv.Buoc1) = (2, Clip("hello"), Obj("nextStep"), Obj("btnNextLv"), Obj("nvNoi"), Obj("Buoc1"));
        foreach (var go in new[] { mv.btnNextLv, mv.nvNoi, mv.Buoc1 }) go.SetActive(false);
        Engine.Frame();
        // The character walks from -8 to 2.5 in about a second and says hello, waits timeDelay
        // seconds, then starts child 1's animator and walks on, reaching 7 about a second later.
        // Arrival hides nextStep and shows btnNextLv, nvNoi and Buoc1.
        Engine.Run(1.05f);
        Assert.Equal(new Vector3(2.5f, -0.2f), nv.At());
        Assert.Equal("hello", fx.clip.name);
        Engine.Run(2);
        Assert.True(nv.Child(1).On<Animator>());
        Assert.True(nv.At().x < 7);
        Engine.Run(1.05f);
        Assert.Equal(new Vector3(7, -0.2f), nv.At());
        Assert.False(mv.nextStep.activeSelf);
        Assert.True(mv.btnNextLv.activeSelf && mv.nvNoi.activeSelf && mv.Buoc1.activeSelf);
    }
}
