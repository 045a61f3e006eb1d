/*
 * Checks the home-screen scripts: MyAdsManager's shared banner, interstitial and store link; the
 * conversion of an AdRequest by Utils.BuildAdRequest into the record Externs.Request reads back;
 * and the loading of remote policy and end-screen data into LoadRemotePolicy, LoadXmlImage,
 * LoadAdsInApp and TestConnect. Scene tests start from New() and advance time with Engine.Frame
 * and Engine.Run, so each assertion depends on how much time has passed. The remote tests pass
 * Served links whose text is '|'-separated key=value pairs. Images are PNG headers written to
 * temporary files, so the loaded sprites' sizes can be checked.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using UnityEngine;
using Xunit;
using static Scene;

public class HomeTests
{
    [Fact]
    public void AdsManagerShowsBannerAndInterstitialAndOpensMoreGames()
    {
        New();
        // bannerView is a private static field, so a banner from an earlier test would survive;
        // clearing it by reflection lets the first manager here create a fresh one.
        typeof(MyAdsManager).GetField("bannerView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        var ads = Obj("LoadAdsApp");
        ads.AddComponent<MyAdsManager>();
        Engine.Frame();
        var banner = Banner();
        Assert.False(banner.Shown);
        // A second MyAdsManager in the scene must reuse the static banner rather than build
        // another.
        Obj("LoadAdsApp2").AddComponent<MyAdsManager>();
        Engine.Frame();
        Assert.Same(banner, Banner());
        MyAdsManager.ShowBanner();
        Assert.True(banner.Shown);
        MyAdsManager.HideBanner();
        Assert.False(banner.Shown);

        // Showing an interstitial closes it at once through OnAdClosed. The manager must answer by
        // storing a new, already loaded interstitial, so the old one reads unloaded and the field
        // holds a different object.
        var first = MyAdsManager.interstitial;
        Assert.True(first.IsLoaded());
        MyAdsManager.ShowInterStitial();
        Assert.False(first.IsLoaded());
        Assert.NotSame(first, MyAdsManager.interstitial);
        Assert.True(MyAdsManager.interstitial.IsLoaded());

        // The opened link is read from console output, so stdout is swapped for a writer around
        // the call and put back before the assertion.
        var output = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(output);
        MyAdsManager.ShowMoreGame();
        Console.SetOut(stdout);
        Assert.Contains("OpenURL market://search?q=pub:Example+Studio", output.ToString());
        // The NextScreen message must load the scene named Home.
        ads.SendMessage("NextScreen");
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void IosRequestHoldsEveryPartOfTheAdRequest()
    {
        // Every builder setter is used (keywords twice), so each part of the iOS record is checked
        // against a value that was really set.
        var request = new AdRequest.Builder().AddKeyword("cooking").AddKeyword("kids").AddTestDevice("device1")
            .SetBirthday(new DateTime(2015, 5, 28)).SetGender(Gender.Female).TagForChildDirectedTreatment(true).AddExtra("color", "red").Build();
        // Utils.BuildAdRequest turns the request into the iOS form, and Externs.Request reads that
        // back as a record with one member per request part.
        var record = Externs.Request(Utils.BuildAdRequest(request));
        Assert.Equal(new[] { "cooking", "kids" }, record.Keywords);
        Assert.Equal(new[] { "device1" }, record.TestDevices);
        // The birthday is carried as year, month and day only, here 2015, 5, 28.
        Assert.Equal(new[] { 2015, 5, 28 }, record.Birthday);
        // Gender travels as the enum's integer, Female being 2.
        Assert.Equal((int)Gender.Female, record.Gender);
        Assert.True(record.ChildDirected);
        Assert.Equal("red", record.Extras["color"]);
        // The conversion adds the request agent itself; the builder never sets it.
        Assert.Equal("unity-3.0.5", record.RequestAgent);
    }

    [Fact]
    public void IosRequestFromAnEmptyRequestHoldsOnlyTheAgent()
    {
        var record = Externs.Request(Utils.BuildAdRequest(new AdRequest.Builder().Build()));
        Assert.Empty(record.Keywords);
        Assert.Empty(record.TestDevices);
        Assert.Empty(record.Extras);
        // Parts never set stay null in the record rather than taking a default such as 0 or false.
        Assert.True(record.Birthday == null && record.Gender == null && record.ChildDirected == null);
        Assert.Equal("unity-3.0.5", record.RequestAgent);
    }

    // A PNG file's header: signature, then the IHDR chunk with width and height.
    static string Png(int width, int height)
    {
        // The 24 bytes are the fixed 16-byte start below, then the width at offset 16 and the
        // height at offset 20, each a big-endian 32-bit integer as PNG stores them. Nothing
        // follows the header, so the loaded sprite's size can only come from these two fields.
        var bytes = new byte[24];
        new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82 }.CopyTo(bytes, 0);
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(bytes.AsSpan(16), width);
        System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(bytes.AsSpan(20), height);
        var path = Path.GetTempFileName();
        File.WriteAllBytes(path, bytes);
        // Returned as a file URI, so it can be put in the served text as an image link.
        return new Uri(path).AbsoluteUri;
    }

    static GameObject App(string link, string linkEnd, string testLink)
    {
        // Every component sits on the same LoadAdsApp object. The links are set right after
        // AddComponent, before any frame runs the components.
        var app = Obj("LoadAdsApp");
        var policy = app.AddComponent<LoadRemotePolicy>();
        (policy.LinkServer, policy.LinkServerForEnd) = (link, linkEnd);
        app.AddComponent<LoadXmlImage>();
        app.AddComponent<LoadAdsInApp>();
        app.AddComponent<TestConnect>().LinkServer = testLink;
        return app;
    }

    static RemoteControlPolicy Control()
    {
        var control = Obj("Policy").AddComponent<RemoteControlPolicy>();
        (control.BtPrivacy, control.PopUpPolicy_destroy) = (Obj("BtPrivacy"), Obj("PopUpPolicy"));
        return control;
    }

    [Theory]
    [InlineData("on")]
    [InlineData("off")]
    public void RemotePolicyIsReadThenTheEndData(string on)
    {
        New();
        string image = Png(40, 30), imageEnd = Png(16, 12);
        // a and b land in LoadAdsInApp.DataServer1 and 2, and id and image in LoadXmlImage; in the
        // end text, c and d feed DataServerEnd1 and 2.
        var app = App(Served($"privacy={on}|policy={on}|caseToUse=3|loadTime=7|showTime=4|a=5|b=6|id=com.example.game|image={image}"),
            Served($"c=0|d=1|id=com.example.end|image={imageEnd}"), Served("ok"));
        // A tenth of a second is enough for the policy, the first image and the connection test.
        // The end data is only expected after three more seconds.
        Engine.Run(0.1f);
        var policy = app.GetComponent<LoadRemotePolicy>();
        var xml = app.GetComponent<LoadXmlImage>();
        var inApp = app.GetComponent<LoadAdsInApp>();
        Assert.Equal(on == "on", policy.BtPrivacyShow == LoadRemotePolicy.ParentsControl.On);
        Assert.Equal(on == "on", policy.PolicyShow == LoadRemotePolicy.PolicyControl.On);
        Assert.Equal((3, 7, 4), (policy.caseToUse, policy.loadTime, policy.showTime));
        Assert.Equal(("5", "6"), (inApp.DataServer1, inApp.DataServer2));
        Assert.Equal(("com.example.game", image), (xml.GooglePlayId, xml.imageLink));
        Assert.Equal((40f, 30f), (xml.mySprite.rect.width, xml.mySprite.rect.height));
        Assert.True(app.GetComponent<TestConnect>().Connected);

        // RemoteControlPolicy is added only after the policy has loaded, so its first frame
        // already sees the served values.
        var control = Control();
        Engine.Frame();
        Assert.Equal(on == "on", control.PopUpPolicy_destroy.activeSelf);
        // The privacy button needs both the served flag and a working connection; the pop-up
        // follows the policy flag alone.
        Assert.Equal(on == "on" && app.GetComponent<TestConnect>().InternetConnect(), control.BtPrivacy.activeSelf);
        Assert.Null(xml.mySpriteEnd);
        Engine.Run(3);
        Assert.Equal(("0", "1"), (inApp.DataServerEnd1, inApp.DataServerEnd2));
        Assert.Equal(("com.example.end", imageEnd), (xml.GooglePlayIdEnd, xml.imageLinkEnd));
        Assert.Equal(16, xml.mySpriteEnd.rect.width);
    }

    [Fact]
    public void MissingPolicyServerLeavesTheDefaultsAndHidesTheButton()
    {
        New();
        // With no LoadAdsApp in the scene, the privacy button is hidden.
        var alone = Control();
        Engine.Frame();
        Assert.False(alone.BtPrivacy.activeSelf);
        var app = App("file:///nowhere/policy", "file:///nowhere/end", "file:///nowhere/test");
        Engine.Run(0.1f);
        var policy = app.GetComponent<LoadRemotePolicy>();
        Assert.Equal(LoadRemotePolicy.ParentsControl.Off, policy.BtPrivacyShow);
        // Unreachable file links leave the defaults: case 2, load time 5, show time 2, and no
        // server data.
        Assert.Equal((2, 5, 2), (policy.caseToUse, policy.loadTime, policy.showTime));
        Assert.Null(app.GetComponent<LoadAdsInApp>().DataServer1);
        var control = Control();
        Engine.Frame();
        // Forcing the privacy flag on after loading still leaves the button hidden, since the
        // connection test against the missing server did not succeed.
        policy.BtPrivacyShow = LoadRemotePolicy.ParentsControl.On;
        Engine.Run(3.1f);
        Assert.False(control.BtPrivacy.activeSelf || app.GetComponent<TestConnect>().Connected);
        // The pop-up stays shown although no policy was read, and the end data stays unset.
        Assert.True(control.PopUpPolicy_destroy.activeSelf);
        Assert.Null(app.GetComponent<LoadAdsInApp>().DataServerEnd1);
    }
}
