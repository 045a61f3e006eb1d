// The start: plays Level 4 (plating the dish) on the engine stand-in. It does the host's part:
// builds the scene's objects in code, sets their fields as the Inspector would, then drags and taps
// as a player would and prints what the player would see after each step.
using UnityEngine;

static class Program
{
    /// <summary>
    /// Parents first, then sets the world position, then sets activity; since no frame is running,
    /// a component added to the result gets its Awake only at the next Engine frame.
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null, bool shown = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y);
        go.SetActive(shown);
        return go;
    }

    // A plate or bowl: hint child 0 (shown or not), more children, a CircleCollider2D.
    static GameObject Dish(string name, float x, float y, bool hint, int children = 1)
    {
        var go = Make(name, x, y);
        // Child 0 is the hint and is shown only when hint is true; every later child starts
        // hidden, so the bowl's five children, 0 to 4, all start inactive.
        for (int i = 0; i < children; i++) Make(name + " child " + i, x, y, go, i == 0 && hint);
        go.AddComponent<CircleCollider2D>();
        return go;
    }

    /// <summary>
    /// Three frames: the press picks the last created live collider within 0.5 units of the
    /// object's position, the move updates the mouse, and the release sends OnMouseUp to the
    /// pressed object.
    /// </summary>
    static void Drag(GameObject go, Vector3 to)
    {
        Engine.MouseDown(go.transform.position);
        Engine.Frame();
        Engine.MouseMove(to);
        Engine.Frame();
        Engine.MouseUp();
        Engine.Frame();
    }

    static void Show(string what, object value) => System.Console.WriteLine("  " + what + ": " + value);

    static void Main()
    {
        var camera = Make("Main Camera", 0, 0);
        // At z -10 and tagged MainCamera, so Camera.main finds it and mouse points map at 60
        // pixels a unit: world (0.5, 0) becomes screen (530, 300).
        camera.transform.position = new Vector3(0, 0, -10);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var audio = Make("AudioManager", 0, 0).AddComponent<AudioManager>();
        audio.effectSource = audio.gameObject.AddComponent<AudioSource>();
        audio.musicSource = audio.gameObject.AddComponent<AudioSource>();

        var bigPlate = Dish("DiaTo", 0.5f, 0, false);
        bigPlate.tag = "DiaToLv4";
        // The big plate's hint, child 0, is handed below to the plates' and bowl's scripts as
        // banTayNext, tayChiDiaTo or tayDiaTo.
        var tayChiDiaTo = bigPlate.transform.GetChild(0).gameObject;
        // The chicken and potato pieces start hidden on the big plate; the prints after each drag
        // read their activeSelf.
        var chickenBig = Make("miengGaDiaLon", 0.5f, 0, bigPlate, false);
        var potatoBig = Make("miengKhoaiDiaLon", 0.5f, 0, bigPlate, false);
        var sauce = Make("nuocSotDiaTo", 0.5f, 0, bigPlate);
        // The sauce Animator starts disabled, and a later print reads whether it has been enabled.
        sauce.AddComponent<Animator>().enabled = false;

        var chickenPlate = Dish("DiaGaLv4", -5, -2, true);
        var chickenSmall = Make("miengGaDiaNho", -5, -2, chickenPlate);
        var potatoPlate = Dish("DiaKhoaiLv4", -5, 1, false);
        var potatoSmall = Make("miengKhoaiDiaNho", -5, 1, potatoPlate);
        var bowl = Dish("BatXanhLv4", 5, -2, false, 5);
        bowl.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        var khung = Make("khung", 0, -6);
        var dish = Make("rauCaChua", 0.5f, 0, bigPlate).AddComponent<SpriteRenderer>();
        var nextButton = Make("btnNext", 7, 4).AddComponent<Animator>();
        nextButton.enabled = false;
        var effect = Make("effect", 0, 0);
        // Prefab takes the effect and its tree out of the scene lists, so GameObject.Find cannot
        // see it; only an Instantiate clone named effect(Clone) makes the final print true.
        Engine.Prefab(effect);

        // Each AddComponent calls RunAwakes, which does nothing outside a frame, so all Awakes and
        // Starts run in the first frame of Engine.Run, after every field below is set.
        var chicken = chickenPlate.AddComponent<Dragable>();
        chicken.banTayNext = tayChiDiaTo;
        var diaGa = chickenPlate.AddComponent<DiaGaLv4>();
        diaGa.miengGaDiaNho = chickenSmall;
        diaGa.miengGaDiaLon = chickenBig;
        diaGa.tayChiDiaTo = tayChiDiaTo;
        diaGa.tayChiDiaKhoai = potatoPlate.transform.GetChild(0).gameObject;
        diaGa.audioClip = new AudioClip { name = "chicken onto the plate" };

        var potato = potatoPlate.AddComponent<Dragable>();
        potato.banTayNext = tayChiDiaTo;
        var diaKhoai = potatoPlate.AddComponent<DiaKhoaiLv4>();
        diaKhoai.miengKhoaiDiaNho = potatoSmall;
        diaKhoai.miengKhoaiDiaLon = potatoBig;
        diaKhoai.tayChiDiaTo = tayChiDiaTo;
        diaKhoai.tayChiBatXanh = bowl.transform.GetChild(0).gameObject;
        diaKhoai.audioClip = new AudioClip { name = "potatoes onto the plate" };

        bowl.AddComponent<DragBatXanh>().banTayNext = tayChiDiaTo;
        var batXanh = bowl.AddComponent<BatXanhLv4>();
        batXanh.nuocSotCaChua = Make("nuocSotCaChua", 5, -2, bowl);
        batXanh.nuocSotCaChua.AddComponent<Animator>();
        batXanh.nuocSotDiaTo = sauce;
        batXanh.tayDiaTo = tayChiDiaTo;
        batXanh.khung = khung;
        batXanh.audioClip = new AudioClip { name = "sauce poured" };

        var tomato = Make("CaChuaLv4 1", 1.5f, -6, khung);
        tomato.AddComponent<BoxCollider2D>();
        var caChua = tomato.AddComponent<CaChuaLv4>();
        caChua.rauCaChua = dish.gameObject;
        caChua.caChuaSp = new Sprite { name = "tomato slices" };
        caChua.nextButton = nextButton.gameObject;
        // CaChuaLv4.index is static, so its value is shared by all instances and is printed at the
        // end.
        caChua.indexTouch = 1;
        caChua.effect = effect;
        caChua.audioClip = new AudioClip { name = "decoration chosen" };

        // 0.5 s is Math.Round(0.5 / (1/60)) = 30 frames; the first of them runs every Awake and
        // Start.
        Engine.Run(0.5f);
        System.Console.WriteLine("Level 4 starts");
        Show("chicken plate hint shown", chickenPlate.transform.GetChild(0).gameObject.activeSelf);

        Drag(chickenPlate, bigPlate.transform.position);
        Engine.Run(3);
        System.Console.WriteLine("The chicken plate is dragged onto the big plate");
        Show("chicken on big plate", chickenBig.activeSelf);
        Show("chicken on small plate", chickenSmall.activeSelf);
        Show("big plate hint shown", tayChiDiaTo.activeSelf);
        Show("potato plate hint shown", diaGa.tayChiDiaKhoai.activeSelf);
        Show("chicken plate at", chickenPlate.transform.position);
        Show("clip", audio.effectSource.clip.name);

        Drag(potatoPlate, bigPlate.transform.position);
        Engine.Run(3);
        System.Console.WriteLine("The potato plate is dragged onto the big plate");
        Show("potatoes on big plate", potatoBig.activeSelf);
        Show("potatoes on small plate", potatoSmall.activeSelf);
        Show("sauce bowl hint shown", diaKhoai.tayChiBatXanh.activeSelf);
        Show("potato plate at", potatoPlate.transform.position);
        Show("clip", audio.effectSource.clip.name);

        Drag(bowl, bigPlate.transform.position);
        // 1.2 s is 72 frames, so the pour is printed after 72 frames and again after 180 more.
        Engine.Run(1.2f);
        System.Console.WriteLine("The sauce bowl is dragged onto the big plate and pours");
        Show("pouring shown", bowl.transform.GetChild(4).gameObject.activeSelf);
        Show("sauce animator running", sauce.GetComponent<Animator>().enabled);
        Show("clip", audio.effectSource.clip.name);
        Engine.Run(3);
        System.Console.WriteLine("Then the bowl leaves");
        Show("pouring shown", bowl.transform.GetChild(4).gameObject.activeSelf);
        Show("bowl at", bowl.transform.position);
        Show("decoration frame at", khung.transform.position);

        // A tap: the press is handled in this frame and the release in the first frame of Run(1),
        // which lasts 60 frames.
        Engine.MouseDown(tomato.transform.position);
        Engine.Frame();
        Engine.MouseUp();
        Engine.Run(1);
        System.Console.WriteLine("A decoration is tapped");
        Show("dish decoration", dish.sprite.name);
        Show("CaChuaLv4.index", CaChuaLv4.index);
        Show("next button animator running", nextButton.enabled);
        Show("win effect shown", GameObject.Find("effect(Clone)") != null);
        Show("clip", audio.effectSource.clip.name);
    }
}
