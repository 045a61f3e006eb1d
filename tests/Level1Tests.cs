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

    // The tub filling: the chef, the tap under its parent (child 2: its hint), the waters, potato 1.
    static KhoaNuoc Tub()
    {
        var chef = Obj("NvNoi", -5, 0);
        chef.Add<Animator>();
        var nv = chef.AddComponent<ManagerNvNoi>();
        nv.audioClip0 = Clip("chef");
        var voi = Obj("VoiNuoc", children: 3);
        voi.Child(0).SetActive(true);
        voi.Child(0).Add<Animator>(false);
        voi.Child(0).Add<CircleCollider2D>();
        var k = voi.Child(0).AddComponent<KhoaNuoc>();
        k.nuocTren = Water("nuocTren").gameObject;
        k.nuocDuoi = Water("nuocDuoi").gameObject;
        k.effectNuoc = Obj("effectNuoc");
        k.effectNuoc.SetActive(false);
        k.CuKhoai1 = Obj("KhoaiTay1", 4, -2, children: 1);
        k.CuKhoai1.Add<PolygonCollider2D>(false);
        k.BanTayChiDan = nv.MuiTen = voi.Child(2);
        k.audioClip = Clip("water");
        return k;
    }

    [Fact]
    public void TapFillsTheTubAndCallsTheFirstPotato()
    {
        var fx = New();
        var k = Tub();
        Engine.Run(2.1f);
        Assert.Equal("chef", fx.clip.name);
        Assert.True(k.BanTayChiDan.activeSelf);
        Tap(k.gameObject);
        Assert.Equal("water", fx.clip.name);
        Assert.True(fx.loop && fx.isPlaying && k.GetComponent<Animator>().enabled && k.effectNuoc.activeSelf);
        Assert.False(k.GetComponent<CircleCollider2D>().enabled);
        Engine.Run(2);
        float half = k.nuocTren.GetComponent<SpriteRenderer>().color.a;
        Assert.InRange(half, 0.4f, 0.6f);
        Engine.Run(2.5f);
        Assert.True(k.nuocDuoi.GetComponent<SpriteRenderer>().color.a >= 1);
        Assert.False(fx.isPlaying || k.GetComponent<Animator>().enabled || k.effectNuoc.activeSelf || k.BanTayChiDan.activeSelf);
        Assert.True(k.CuKhoai1.Child(0).activeSelf && k.CuKhoai1.GetComponent<PolygonCollider2D>().enabled);
    }

    [Fact]
    public void TapBeforeTheArrowDoesNothing()
    {
        var fx = New();
        var k = Tub();
        Engine.Frame();
        Tap(k.gameObject);
        Engine.Run(3);
        Assert.Equal("chef", fx.clip.name);
        Assert.False(k.GetComponent<Animator>().enabled || k.effectNuoc.activeSelf);
        Assert.Equal(0, k.nuocTren.GetComponent<SpriteRenderer>().color.a);
        Assert.True(k.GetComponent<CircleCollider2D>().enabled);
    }
}
