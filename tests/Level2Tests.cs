/*
 * Runs the level-two components in a built scene, steps simulated time with Engine, and checks
 * positions, active flags, enabled components and the clip held by fx. Each test builds its own
 * objects: the tap, tub and chicken; the knife and its cut parts; the plate with the pepper and
 * salt; and the flour dish. The checks depend on timing. Each Engine.Run span is chosen to land
 * between two scheduled changes, so moving a component's delay means moving the span that
 * straddles it.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class Level2Tests
{
    /// <summary>
    /// Builds the object with an Animator and NVNoiMan2 that the first and third tests add; it sits
    /// at (-7, 4) and no test checks it.
    /// </summary>
    static GameObject Chef()
    {
        var chef = Obj("NvNoi", -7, 4);
        chef.Add<Animator>();
        chef.AddComponent<NVNoiMan2>();
        return chef;
    }

    /// <summary>
    /// Parks the object at (20, 20) with a SpriteRenderer whose alpha starts at 0. The later check
    /// that nuocTren reaches alpha 1 therefore shows that the tap step raised it.
    /// </summary>
    static GameObject Water(string name)
    {
        var go = Obj(name, 20, 20);
        go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        return go;
    }

    [Fact]
    public void ChickenIsWashedAndTheKnifeCalled()
    {
        var fx = New();
        Chef();
        var tub = Obj("bonNuoc", -1.96f, -1.39f, tag: "BonNuoc", children: 1);
        tub.Add<CircleCollider2D>();
        var chicken = Piece("conGa", -4, 2, false, tub.Child(0));
        var tap = Obj("voiNuoc", 3, 3, children: 1);
        tap.Add<CircleCollider2D>(false);
        tap.Add<Animator>(false);
        var k = tap.AddComponent<KhoaNuocLv2>();
        (k.nuocTren, k.nuocDuoi, k.banTayChiGa) = (Water("nuocTren"), Water("nuocDuoi"), chicken.Child(0));
        k.Fill();
        var g = chicken.AddComponent<ConGa>();
        (g.bonNuoc, g.effectNuoc, g.conDao) = (tub, k.effectNuoc, Obj("conDao", 6, -3, children: 1));
        g.Fill();
        Engine.Frame();
        // At 0.25 s the clip is already audioClip but the tap's first child is still hidden; by
        // 4.25 s it is shown.
        Engine.Run(0.25f);
        Assert.Equal("audioClip", fx.clip.name);
        Assert.False(tap.Child(0).activeSelf);
        Engine.Run(4);
        Assert.True(tap.Child(0).activeSelf);

        // The tap hides that child again and starts the Animator, the effect and the chicken's
        // first child, along with the looping audioClip1.
        Tap(tap);
        Assert.False(tap.Child(0).activeSelf);
        Assert.True(tap.On<Animator>() && k.effectNuoc.activeSelf && chicken.Child(0).activeSelf);
        Assert.True(fx.clip.name == "audioClip1" && fx.loop);
        // 4.5 s later nuocTren is fully opaque, up from the 0 alpha set in Water, and the tap's
        // Animator is off again.
        Engine.Run(4.5f);
        Assert.True(k.nuocTren.GetComponent<SpriteRenderer>().color.a >= 1);
        Assert.False(tap.On<Animator>());

        // A drop at (-1.5, -1) ends, within 0.6 s, at the tub's own position (-1.96, -1.39), and
        // it disables the tub's collider and hides its child.
        Drag(chicken, new Vector3(-1.5f, -1));
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(-1.96f, -1.39f), chicken.At());
        Assert.False(tub.On<CircleCollider2D>() || tub.Child(0).activeSelf);
        // After 3 more seconds the effect is off, the chicken is at (0.88, -0.96) and the knife at
        // (3.13, -1.71); the next test starts from these two positions.
        Engine.Run(3);
        Assert.False(k.effectNuoc.activeSelf);
        Assert.Equal(new Vector3(0.88f, -0.96f), chicken.At());
        Assert.Equal(new Vector3(3.13f, -1.71f), g.conDao.At());
        Assert.False(g.conDao.Child(0).activeSelf);
        // The knife's child appears only after a further 2 s.
        Engine.Run(2);
        Assert.True(g.conDao.Child(0).activeSelf);
    }

    [Fact]
    public void KnifeCutsTheChickenInElevenStrokes()
    {
        var fx = New();
        var chicken = Obj("conGa", 0.88f, -0.96f, tag: "ConGa");
        chicken.Add<BoxCollider2D>();
        var knife = Piece("conDao", 3.13f, -1.71f, true, Obj("tay"));
        knife.Add<Animator>();
        var c = knife.AddComponent<ConDaoLv2>().Fill();
        // These start active because the strokes hide them as the cut goes on.
        foreach (var go in new[] { c.canhTraiChuaCat, c.canhPhaiChuaCat, c.duiTraiChuaCat, c.duiPhaiChuaCat, c.minhGaChuaCat, c.tayChiConGa })
            go.SetActive(true);
        // Only these two get a SpriteRenderer, because the test reads their sprites.
        c.minhTraiCat.AddComponent<SpriteRenderer>();
        c.minhPhaiCat.AddComponent<SpriteRenderer>();
        Engine.Frame();
        // The drop hides tayChiConGa at once; every later change runs on timers.
        Drag(knife, chicken.At());
        Assert.False(c.tayChiConGa.activeSelf);
        // Times add up from the drop: 1.55 s, 9.05 s, 13.55 s and 17.2 s.
        Engine.Run(1.55f);
        Assert.Equal("audioClip", fx.clip.name);
        Assert.True(c.canhTraiCat.activeSelf);
        Assert.False(c.canhTraiChuaCat.activeSelf || c.canhPhaiCat.activeSelf);
        Engine.Run(7.5f);
        Assert.True(c.mieng1.activeSelf && c.minhPhaiCat.activeSelf);
        Assert.False(c.minhGaChuaCat.activeSelf || c.mieng2.activeSelf);
        // minhTraiCat shows minhtrai1 at 9.05 s and has no sprite by 13.55 s, when minhPhaiCat
        // shows minhPhai1; minhPhaiCat's sprite is cleared by 17.2 s.
        Assert.Equal("minhtrai1", c.minhTraiCat.Sprite().name);
        Engine.Run(4.5f);
        Assert.Equal("minhPhai1", c.minhPhaiCat.Sprite().name);
        Assert.Null(c.minhTraiCat.Sprite());
        Engine.Run(3.65f);
        Assert.True(c.mieng8.activeSelf && c.duiPhaiCat.activeSelf && c.canhtayCanhGaTrai.activeSelf);
        Assert.Null(c.minhPhaiCat.Sprite());
        Assert.Equal(new Vector3(4.56f, -3.44f), knife.At());
    }

    [Fact]
    public void PiecesGoOntoThePlateThenPepperAndSalt()
    {
        var fx = New();
        Chef();
        var plate = Obj("dia", 2, 1, tag: "DiaLv2", children: 1);
        plate.Add<CircleCollider2D>(false);
        plate.AddComponent<ChiecDiaLv2>();
        var salt = Piece("salt", -3, -3, false, plate.Child(0));
        var pepper = Piece("pepper", -5, -3, false, plate.Child(0));
        var piece2 = Piece("canhPhai", -5, 2, false, plate.Child(0));
        var piece1 = Piece("canhTrai", -7, 2, true, plate.Child(0));
        // These are two hidden slots; dropping piece i shows miengGa[i], chosen by its
        // indexMiengGa.
        var miengGa = new[] { Obj("miengGa0"), Obj("miengGa1") };
        foreach (var go in miengGa) go.SetActive(false);
        var pieces = new[] { piece1, piece2 };
        for (int i = 0; i < 2; i++)
        {
            var c = pieces[i].AddComponent<CanhGaTraiCat>();
            (c.indexMiengGa, c.miengGa, c.banTayChiDia, c.audioClip) = (i, miengGa, plate.Child(0), Clip("piece" + i));
            // This chains the hints: the first piece points at the second piece, and the second
            // points at the pepper.
            c.banTayNext = i == 0 ? piece2.Child(0) : pepper.Child(0);
        }
        var pp = pepper.AddComponent<PeperLv2>();
        (pp.effectDuong, pp.tayChiDia, pp.tayChiSalt, pp.audioClip) = (Prefab("pepperEffect"), plate.Child(0), salt.Child(0), Clip("pepper"));
        var sl = salt.AddComponent<SaltLv2>();
        (sl.effectDuong, sl.tayChiDia, sl.peper) = (Prefab("saltEffect"), plate.Child(0), pepper);
        sl.Fill();
        // These start active so the last checks can read where the salt moves them.
        foreach (var go in new[] { sl.thot, sl.diaNho, sl.diaTo }) go.SetActive(true);
        Engine.Frame();
        for (int i = 0; i < 2; i++)
        {
            // Each drop plays that piece's clip, shows its slot, and hides both the piece and the
            // plate's child; after both drops the pepper's child is on.
            Drag(pieces[i], plate.At());
            Assert.Equal("piece" + i, fx.clip.name);
            Assert.True(miengGa[i].activeSelf);
            Assert.False(pieces[i].activeSelf || plate.Child(0).activeSelf);
        }
        Assert.True(pepper.Child(0).activeSelf);

        Engine.Frame();
        Drag(pepper, plate.At());
        Engine.Run(1);
        // After 1 s the pepper is turned to 265 degrees and its effect draws at sorting order 5
        // while its clip plays. By 3.2 s the effect is destroyed (Unity's == null holds for
        // destroyed objects), the sound has stopped, the salt's child is shown and the pepper
        // rests at (0.64, 0.06).
        Assert.Equal(265, pepper.transform.rotation.eulerAngles.z);
        Assert.True(fx.clip.name == "pepper" && fx.isPlaying && pp.effectDuong.GetComponent<Renderer>().sortingOrder == 5);
        Engine.Run(2.2f);
        Assert.True(pp.effectDuong == null && salt.Child(0).activeSelf);
        Assert.False(fx.isPlaying);
        Assert.Equal(new Vector3(0.64f, 0.06f), pepper.At());

        Engine.Frame();
        Drag(salt, plate.At());
        Engine.Run(1);
        // After 1 s the salt plays audioClip1 with its effect. By 3.8 s the clip is audioClip and
        // the effect is gone. The salt, pepper and thot all sit at (1.37, -7), and diaTo sits at
        // (0.84, -1.24), where the flour dish starts in the next test.
        Assert.True(fx.clip.name == "audioClip1" && fx.isPlaying && sl.effectDuong.GetComponent<Renderer>().sortingOrder == 5);
        Engine.Run(2.8f);
        Assert.Equal("audioClip", fx.clip.name);
        Assert.True(sl.effectDuong == null);
        Assert.Equal(new Vector3(1.37f, -7), salt.At());
        Assert.Equal(new Vector3(1.37f, -7), pepper.At());
        Assert.Equal(new Vector3(1.37f, -7), sl.thot.At());
        Assert.Equal(new Vector3(2.79f, -1.83f), sl.diaNho.At());
        Assert.Equal(new Vector3(0.84f, -1.24f), sl.diaTo.At());
        Assert.True(sl.tayChiCanhPhaiCat.activeSelf);
    }

    [Fact]
    public void PiecesAreCoatedInFlourAndTheTwelfthEndsTheLevel()
    {
        var fx = New();
        var flour = Obj("diaTo", 0.84f, -1.24f, tag: "DiaTo", children: 1);
        flour.Add<CircleCollider2D>(false);
        flour.AddComponent<DiaToLv2>();
        var next = Obj("banTayNext");
        next.SetActive(false);
        next.Add<Animator>(false);
        var pieces = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            pieces[i] = Piece("mieng" + i, -5 + 2 * i, 2, true, flour.Child(0));
            var m = pieces[i].AddComponent<MiengGaTamBot>();
            (m.bantayChiDiaTo, m.banTayNext, m.effect) = (flour.Child(0), next, Prefab("win"));
            m.Fill();
        }
        Engine.Frame();
        var color = pieces[0].GetComponent<SpriteRenderer>();
        // This drag is done by hand: press, one frame, move over the dish, then hold 0.5 s; while
        // the piece is over the dish its alpha is between 0.65 and 0.75.
        Engine.MouseDown(pieces[0].At());
        Engine.Frame();
        Engine.MouseMove(flour.At());
        Engine.Run(0.5f);
        Assert.InRange(color.color.a, 0.65f, 0.75f);
        // Releasing after only 0.5 s sends the piece back to (-5, 2) and shows its child again,
        // with the alpha unchanged.
        Engine.MouseUp();
        Engine.Run(0.6f);
        Assert.Equal(new Vector3(-5, 2), pieces[0].At());
        Assert.True(pieces[0].Child(0).activeSelf);
        Assert.InRange(color.color.a, 0.65f, 0.75f);

        for (int i = 0; i < 2; i++)
        {
            Engine.MouseDown(pieces[i].At());
            Engine.Frame();
            Engine.MouseMove(flour.At());
            Engine.Run(1.8f);
            // Holding 1.8 s over the dish disables Dragable and hides the dish's child; after
            // release the piece lands in x 2.4 to 3.3, y -2 to -1.5.
            Assert.False(pieces[i].GetComponent<Dragable>().enabled || flour.Child(0).activeSelf);
            Engine.MouseUp();
            Engine.Run(0.6f);
            Assert.InRange(pieces[i].At().x, 2.4f, 3.3f);
            Assert.InRange(pieces[i].At().y, -2, -1.5f);
            Assert.True(next.activeSelf);
            // MiengGaTamBot.index is static and shared. The first finished piece makes it 1;
            // setting it to 11 makes the second piece the twelfth. That piece starts next's
            // Animator, spawns win(Clone) and plays audioClip1 instead of audioClip2, and only the
            // first ten characters of the clip name are compared.
            Assert.Equal(i == 0 ? 1 : 12, MiengGaTamBot.index);
            Assert.Equal(i == 1, next.On<Animator>());
            Assert.Equal(i == 1, GameObject.Find("win(Clone)") != null);
            Assert.Equal(i == 0 ? "audioClip2" : "audioClip1", fx.clip.name.Substring(0, 10));
            // Resetting the index and hiding next makes the second piece's effects show up as new.
            MiengGaTamBot.index = 11;
            next.SetActive(false);
        }
    }
}
