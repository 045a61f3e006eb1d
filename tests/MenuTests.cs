/*
 * Four tests cover the menu and the shared managers. They check that saved PlayerPrefs keys unlock
 * level buttons, and that Escape closes open popups one at a time before toggling a quit dialog.
 * That dialog pauses audio and time and hides the banner. The tests also check that a second
 * AudioManager is removed while the first survives a level change with GameManager, and that
 * effects get their sorting orders and an eye blinks at a bounded rate.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;

public class MenuTests
{
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SavedProgressOpensTheLevelButtons(bool saved)
    {
        New();
        if (saved)
        {
            // Only Level2 and Level4 are saved, so only btn2 and btn4 (buttons 0 and 2) should
            // become interactable.
            PlayerPrefs.SetInt("Level2", 2);
            PlayerPrefs.SetInt("Level4", 4);
        }
        var buttons = new Button[4];
        // Every button starts non-interactable, so any that are enabled afterwards were unlocked
        // by the manager.
        for (int i = 0; i < 4; i++) (buttons[i] = Obj("btn" + (i + 2)).Add<Button>()).interactable = false;
        var m = Obj("ManagerChooseLevel").AddComponent<ManagerChooseLevel>();
        (m.btn2, m.btn3, m.btn4, m.btn5) = (buttons[0], buttons[1], buttons[2], buttons[3]);
        Engine.Frame();
        Assert.Equal(saved, buttons[0].interactable && buttons[2].interactable);
        Assert.False(buttons[1].interactable || buttons[3].interactable);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void BackKeyClosesPopupsThenTogglesTheQuitDialog(bool enableBanner)
    {
        New();
        Obj("LoadAdsApp").AddComponent<MyAdsManager>();
        var fs = GameObject.Find("Main Camera").AddComponent<FullScreen>();
        (fs.EnableBanner, fs.DialogQuit) = (enableBanner, Obj("DialogQuit"));
        fs.DialogQuit.SetActive(false);
        var raycaster = Obj("Canvas").Add<GraphicRaycaster>();
        var t1 = Obj("TermOfUse1").AddComponent<TermOfUse>();
        var t2 = Obj("TermOfUse2").AddComponent<TermOfUse>();
        var xml = Obj("xmlTems");
        Engine.Frame();
        // One frame should set the camera aspect to 1.6666666 and make the canvas raycaster block
        // on all objects.
        Assert.Equal(1.6666666f, Camera.main.aspect);
        Assert.Equal(GraphicRaycaster.BlockingObjects.All, raycaster.blockingObjects);
        Assert.Equal(enableBanner, Banner().Shown);
        // With i starting at 0, expected {i<0, i<1, i<2} is {false, true, true}. So the first
        // Escape hides TermOfUse2, the second TermOfUse1, and the third xmlTems.
        var open = new[] { t2.gameObject, t1.gameObject, xml };
        for (int i = 0; i < 3; i++)
        {
            Engine.KeyDown(KeyCode.Escape);
            Engine.Frame();
            Assert.Equal(new[] { i < 0, i < 1, i < 2 }, new[] { open[0].activeSelf, open[1].activeSelf, open[2].activeSelf });
            Assert.False(fs.DialogQuit.activeSelf);
        }
        // The fourth Escape should open the quit dialog, pause audio, set timeScale to 0 and hide
        // the banner. The fifth should undo all of that and restore the banner to EnableBanner.
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.True(fs.DialogQuit.activeSelf && AudioListener.pause);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Banner().Shown);
        Engine.KeyDown(KeyCode.Escape);
        Engine.Frame();
        Assert.False(fs.DialogQuit.activeSelf || AudioListener.pause);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(enableBanner, Banner().Shown);
    }

    [Fact]
    public void AudioManagerAndGameManagerSurviveALevelChange()
    {
        var fx = New();
        Engine.Frame();
        // After one frame, the static instance is the AudioManager built by New.
        var first = AudioManager.audioManager;
        var second = Obj("AudioManager2").AddComponent<AudioManager>();
        Obj("LoadAdsApp").AddComponent<MyAdsManager>();
        Engine.Frame();
        // The later AudioManager's object should be destroyed by the next frame, leaving the
        // static instance unchanged.
        Assert.True(second.gameObject == null);
        Assert.Same(first, AudioManager.audioManager);
        MyAdsManager.ShowBanner();
        var gm = Obj("GameManager");
        gm.AddComponent<AudioSource>();
        gm.AddComponent<GameManager>();
        Engine.Frame();
        // A frame with GameManager present should hide the banner that ShowBanner put up.
        Assert.False(Banner().Shown);
        Application.LoadLevel("Level1");
        // Both managers should outlive the load, while the main camera should not.
        Assert.True(first != null && gm != null);
        Assert.Null(GameObject.Find("Main Camera"));

        // Music should loop on musicSource. PlaySingle should play once on the effect source,
        // PlaySingleLoop should loop there, and StopSingle should stop it.
        first.PlayMusic(Clip("music"));
        Assert.True(first.musicSource.clip.name == "music" && first.musicSource.loop && first.musicSource.isPlaying);
        first.PlaySingle(Clip("once"));
        Assert.True(fx.clip.name == "once" && !fx.loop && fx.isPlaying);
        first.PlaySingleLoop(Clip("loop"));
        Assert.True(fx.clip.name == "loop" && fx.loop && fx.isPlaying);
        first.StopSingle(fx.clip);
        Assert.False(fx.isPlaying);
    }

    [Fact]
    public void EffectsTakeTheirOrderAndTheEyeBlinks()
    {
        New();
        var effect = Prefab("effect");
        var layer = effect.AddComponent<SortingLayer>();
        (layer.IsSortLayer, layer.IsDestroy, layer.layer, layer.timeLife) = (true, true, 7, 1);
        var clone = (GameObject)Object.Instantiate(effect, new Vector3(1, 1), Quaternion.identity);
        var order = Obj("EffectOrder");
        order.AddComponent<SpriteRenderer>();
        order.AddComponent<EffectOrder>();
        var eye = Obj("eye", children: 1);
        eye.AddComponent<RandomEye>();
        Engine.Frame();
        // The clone should take order 7, and EffectOrder should set its own renderer to 40.
        Assert.Equal(7, clone.GetComponent<Renderer>().sortingOrder);
        Assert.Equal(40, order.GetComponent<Renderer>().sortingOrder);
        // Blink onsets and frames with the eye shown are counted. An eye already showing counts as
        // one blink.
        int blinks = eye.Child(0).activeSelf ? 1 : 0, shown = 0;
        for (int i = 0; i < 300; i++)
        {
            bool before = eye.Child(0).activeSelf;
            Engine.Frame();
            if (eye.Child(0).activeSelf) shown++;
            if (eye.Child(0).activeSelf && !before) blinks++;
            // By iteration 60 the clone should have been destroyed.
            if (i == 60) Assert.True(clone == null);
        }
        // Each blink should stay visible for about 11 to 13 frames. For example, 3 blinks allow 32
        // to 39 shown frames.
        Assert.InRange(blinks, 2, 6);
        Assert.InRange(shown, blinks * 11 - 1, blinks * 13);
    }
}
