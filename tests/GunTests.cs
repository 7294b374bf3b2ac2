/*
 * Plays Level1 through host commands and checks the gun's logged HUD, animation and sound events,
 * the tags and joints it leaves on objects, and the pitch of impact sounds. A scene name makes
 * Jogar restore the static fields and reload the scene. Later calls pass null and continue from
 * that state, so each step in a test depends on the ones before it.
 */
using UnityEngine;
using Xunit;

public class GunTests : Jogo {
    [Fact]
    public void Job09_MarkBothEndsPullAndLetGo() {
        string s = Jogar("Level1", "wait 0.1", "press mouse0");
        Assert.Contains("active hudA true\nsound om_hit on camera", SemTempo(s));
        Assert.Contains("anim mao trigger tiro", s);
        Assert.Equal("AnotherCube", Obj("cubo1").tag);
        // Turning and firing marks the second end, then mouse1 pulls. SemTempo lets each group of
        // events be matched as one consecutive block.
        s = Jogar(null, "look 4.5 0", "press mouse0", "press mouse1");
        Assert.Contains("anim mao trigger abaixa\nactive hudB true\nsound om_hit on camera", SemTempo(s));
        Assert.Contains("active hudC true\nsound om_pull on camera", SemTempo(s));
        Jogar(null, "wait 2");
        // Both checks bound one side only, so any pull that tightens the spring past 25 and drags
        // cubo1 beyond x = 5 passes.
        Assert.True(Comp<SpringJoint>("cubo1").spring > 25);
        Assert.True(Obj("cubo1").transform.position.x > 5);
        s = Jogar(null, "press f", "wait 0.04");
        foreach (string nome in new[] { "hudA", "hudB", "hudC" }) Assert.Contains("active " + nome + " false", s);
        Assert.Contains("destroy alvoA", s);
        Assert.Contains("destroy alvoB", s);
        Assert.Equal("Cube", Obj("cubo1").tag);
        Assert.Equal("Wall", Obj("parede1").tag);
        Assert.Null(Comp<SpringJoint>("cubo1"));
        Assert.Null(Comp<Rigidbody>("parede1"));
    }

    [Fact]
    public void LetGoResetsFromTheFirstStepAndNothingIsMarkedWhileDead() {
        // Letting go after only the first mark must still clear the tag, the joint and the static
        // ArmaRaycast.cont.
        Jogar("Level1", "wait 0.1", "press mouse0", "press f", "wait 0.04");
        Assert.Equal("Cube", Obj("cubo1").tag);
        Assert.Null(Comp<SpringJoint>("cubo1"));
        Assert.Equal(0, ArmaRaycast.cont);
        // Jogar with null does not restore statics, so die stays true for the shot that follows.
        GameControler.die = true;
        Assert.DoesNotContain("hudA true", Jogar(null, "press mouse0"));
        Assert.Equal("Cube", Obj("cubo1").tag);
    }

    [Fact]
    public void LetGoReleasesABoxThatLitItsWall() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 60, 1, 5);
        Jogar(null, "press mouse0", "wait 0.1");
        Pos("Player", 63.5f, 1, 5);
        Assert.Contains("active luz1 true", Jogar(null, "press mouse0", "press mouse1", "wait 3"));
        Jogar(null, "press f", "wait 0.04");
        Assert.Null(Comp<SpringJoint>("boxAmarelo1"));
        Assert.Null(Comp<MoveCube>("boxAmarelo1"));
        Assert.True(Comp<Rigidbody>("boxAmarelo1").useGravity);
        // The tag compared here is the string false.
        Assert.Equal("false", Obj("boxAmarelo1").tag);
    }

    [Fact]
    public void Job10_CubeHitsWallAndCubeWithImpactSounds() {
        Jogar("Level1", "wait 0.6");
        // Placed at x = 9 and moving at 20 along x, cubo1 hits the wall within 0.2 s. Its mass is
        // left unchanged and gives pitch 0.75.
        Pos("cubo1", 9, 1, 0);
        Vel("cubo1", 20, 0, 0);
        string s = Jogar(null, "wait 0.2");
        Assert.Contains("sound BlockCrashWall on Impact", s);
        Assert.Equal(0.75f, Comp<AudioSource>("Impact").pitch);
        Assert.Contains("destroy Impact", Jogar(null, "wait 4.5"));
        Pos("boxAmarelo1", Obj("cubo1").transform.position.x, 1, 4);
        Vel("boxAmarelo1", 0, 0, -20);
        Assert.Contains("sound BlockCrash on Impact", Jogar(null, "wait 0.2"));
    }

    [Theory]
    [InlineData(10, 5, null)]
    [InlineData(100, 20, 1.25f)]
    [InlineData(50, 20, 1f)]
    public void WallHitPitchByMassAndSoftHitsSilent(float massa, float velocidade, float? tom) {
        Jogar("Level1", "wait 0.6");
        Pos("cubo1", 9, 1, 0);
        Comp<Rigidbody>("cubo1").mass = massa;
        Vel("cubo1", velocidade, 0, 0);
        Assert.Equal(tom != null, Jogar(null, "wait 0.4").Contains("sound BlockCrashWall"));
        if (tom != null) Assert.Equal(tom, Comp<AudioSource>("Impact").pitch);
    }

    [Theory]
    [InlineData(240, true)]
    [InlineData(200, false)]
    public void BigBlockRumblesOnlyOnVeryHardHits(float velocidade, bool ronca) {
        Jogar("Level1", "wait 0.6");
        Pos("blocoGrande", 45, 10, 15);
        Vel("blocoGrande", 0, -velocidade, 0);
        string s = Jogar(null, "wait 0.1");
        Assert.Equal(ronca, s.Contains("sound superHeavyCrash on blocoGrande"));
        Assert.DoesNotContain("on Impact", s);
    }
}
