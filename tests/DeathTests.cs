/*
 * Drives Level1 through the Jogo base's Jogar commands, moves objects with Pos and Vel, and checks
 * the returned event log and the player's position for checkpoint, fall, crushing and respawn
 * deaths. Each test opens with a short wait so the scene has started before anything is moved.
 */
using UnityEngine;
using Xunit;

public class DeathTests : Jogo {
    [Fact]
    public void Job08_CheckpointFallDeathAndRespawn() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 45, 1, 0);
        // Walking right from x 45 must reach checkpoint1, which the later respawn check places at
        // (50, 1, 0).
        Jogar(null, "hold 40 d");
        Assert.Equal("checkpoint1", Comp<GameControler>("GameControler").currentCheckpoint.name);
        string s = Jogar(null, "hold 100 s leftshift", "wait 1");
        Assert.Contains("active telaDie true", s);
        Assert.Matches("sound death[12] on GameControler", s);
        string depois = Jogar(null, "wait 6");
        Assert.Contains("active telaDie false", depois);
        // Uma morte, um som: nem KillPlayer nem Queda a repetem.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(s + depois, "sound death"));
        // Once the death screen is hidden, four more seconds must not bring it back, so the
        // respawned player stays alive.
        Assert.DoesNotContain("telaDie true", Jogar(null, "wait 4"));
        // Comparing ToString output, which rounds to two decimals, lets small physics drift pass.
        Assert.Equal(new Vector3(50, 1, 0).ToString(), Obj("Player").transform.position.ToString());
        Pos("Player", 70, 1, 0);
        Comp<LevelManagner>("LevelManagner").RespawnPlayer();
        // From x 70, RespawnPlayer is expected to give (0, 2, 0) rather than checkpoint1's spot.
        Assert.Equal(new Vector3(0, 2, 0).ToString(), Obj("Player").transform.position.ToString());
    }

    [Theory]
    [InlineData(20, false, false)]
    [InlineData(40, true, false)]
    [InlineData(160, false, true)]
    public void FallDistancePlaysLandingOrKills(float altura, bool aterriza, bool morre) {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 0, altura + 1, -20);
        string s = Jogar(null, "wait 2");
        Assert.Equal(aterriza, s.Contains("sound aterriza_grama"));
        Assert.Equal(morre, s.Contains("active telaDie true"));
    }

    [Theory]
    [InlineData(10, -70, 0, true)]
    [InlineData(10, -50, 0, false)]
    [InlineData(100, -40, 0, true)]
    [InlineData(50, -70, 0, false)]
    [InlineData(10, -10, 70, false)]
    public void FastCubeKillsBySpeedAndMass(float massa, float vx, float vy, bool morre) {
        Jogar("Level1", "wait 0.1");
        Pos("cubo1", 1.55f, 1, 0);
        Comp<Rigidbody>("cubo1").mass = massa;
        Vel("cubo1", vx, vy, 0);
        Assert.Equal(morre, Jogar(null, "wait 0.1").Contains("active telaDie true"));
    }

    [Theory]
    [InlineData("cubo1", 0, 2.5f, 0, -5, true)]
    [InlineData("cubo1", 1.55f, 1, -5, 0, false)]
    [InlineData("paredeMovel", 1.05f, 3, -5, 0, true)]
    [InlineData("tetoDie", 0, 2.5f, 0, 0, true)]
    public void CrushingCubeWallAndCeilingKill(string nome, float x, float y, float vx, float vy, bool morre) {
        Jogar("Level1", "wait 0.1");
        Pos(nome, x, y, 0);
        Vel(nome, vx, vy, 0);
        Assert.Equal(morre, Jogar(null, "wait 0.1").Contains("active telaDie true"));
    }

    [Fact]
    public void RespawnWaitsThreeSecondsOfScaledTime() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 5, 1, 0);
        // The respawn waits three seconds of scaled time, so the 5 s spent paused do not count;
        // 2.8 s after Continuar still leaves die true, and 0.3 more passes three.
        Jogar(null, "click RespawnPlayer", "press escape", "wait 5", "click Continuar", "wait 2.8");
        Assert.True(GameControler.die);
        Assert.Contains("active telaDie false", Jogar(null, "wait 0.3"));
        Assert.Equal(0, Obj("Player").transform.position.x);
    }
}
