/*
 * Checks the player in Level1: pausing and its menu, walking, sprinting, jumping and looking,
 * footsteps on each surface, and the scene's other movement controllers. The tests teleport
 * objects and read both the host log and the transforms.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayerTests : Jogo {
    [Fact]
    public void Job05_PauseStopsTimeAndResumes() {
        // While the game is paused, the look command must leave the player's yaw at 0.
        string s = Jogar("Level1", "wait 0.1", "press escape", "wait 0.1", "look 4.5 2");
        Assert.Contains("timeScale 0\n", s);
        Assert.Contains("cursor None visible true\n", s);
        Assert.Contains("active mainMenuHolder true\n", s);
        Assert.Contains("active Mira false\n", s);
        Assert.Equal(0.5f, Comp<CanvasRenderer>("fadePause").GetAlpha());
        Assert.Equal(0, Obj("Player").transform.rotation.eulerAngles.y, 2);
        s = Jogar(null, "click OptionsMenu", "wait 0.04", "click MainMenu", "click Continuar", "wait 0.04");
        // Continuar must close the options panel first, then restore time and the crosshair, in
        // that order.
        Assert.Matches("optionMenuHolder true(.|\n)*optionMenuHolder false(.|\n)*timeScale 1(.|\n)*active Mira true", s);
        Assert.Contains("timeScale 1\n", Jogar(null, "press escape", "wait 0.04", "press escape", "wait 0.04"));
        // Restart reloads Level1 and leaves pause cleared. Quitting must also leave Fade's statics
        // at cont 0 and fadeIn true.
        Assert.Contains("scene Level1\n", Jogar(null, "press escape", "wait 0.04", "click Restart", "wait 0.02"));
        Assert.False(GameControler.pause);
        Assert.Contains("scene MenuPrincipal", Jogar(null, "press escape", "wait 0.04", "click Quit", "wait 0.02"));
        Assert.Equal(0, Fade.cont);
        Assert.True(Fade.fadeIn);
    }

    [Fact]
    public void Job06_WalkSprintJumpLandAndLook() {
        // Holding d moves the player between 7 and 9 along x, with grass footsteps.
        string s = Jogar("Level1", "hold 50 d");
        float andou = Obj("Player").transform.position.x;
        Assert.InRange(andou, 7, 9);
        Assert.Matches("sound ftsp_grama[12] on Player", s);
        Jogar(null, "wait 1");
        float antes = Obj("Player").transform.position.z;
        // With leftshift held, the same hold covers 15 to 25 along z, and both run flags are set
        // together.
        s = Jogar(null, "hold 50 w leftshift");
        Assert.InRange(Obj("Player").transform.position.z - antes, 15, 25);
        Assert.Contains("anim camera run=true\nanim mao run=true", SemTempo(s));
        s = Jogar(null, "press space", "wait 1");
        Assert.Matches("sound pula_grama on Player(.|\n)*anim camera ground=false(.|\n)*anim camera ground=true(.|\n)*sound aterriza_grama on Player", s);
        // This look input gives a yaw of 90 and a camera pitch reading of 280.
        Jogar(null, "look 4.5 10");
        Assert.Equal(90, Obj("Player").transform.rotation.eulerAngles.y, 2);
        Assert.Equal(280, Obj("camera").transform.localEulerAngles.x, 2);
        // Each teleport chooses the ground under the player: x = 30 is water and x = 60 is
        // concrete.
        Pos("Player", 30, 1, 0);
        Assert.Matches("sound ftsp_agua[12] on Player", Jogar(null, "hold 100 a"));
        Pos("Player", 60, 1, 0);
        Assert.Matches("sound ftsp_concreto[12] on Player", Jogar(null, "hold 100 a"));
    }

    [Fact]
    public void FootstepsNeverRepeatAClipTwiceInARow() {
        Jogar("Level1");
        Pos("Player", -15, 1, -35);
        // Collects the clip name of every footstep during a long walk. More than eight are needed,
        // and no two neighbouring clips may match.
        string[] passos = Regex.Matches(Jogar(null, "hold 400 w"), @"sound (ftsp_\w+)").Select(m => m.Groups[1].Value).ToArray();
        Assert.True(passos.Length > 8);
        for (int i = 1; i < passos.Length; i++) Assert.NotEqual(passos[i - 1], passos[i]);
    }

    [Fact]
    public void Job07_OtherControllers() {
        Jogar("Level1", "hold 50 d", "press space", "wait 0.06");
        // The jump must lift CharacterControl above 1.5 within 0.06 s.
        Assert.True(Obj("CharacterControl").transform.position.y > 1.5f);
        // Anda contra a caixa e empurra-a.
        Assert.InRange(Obj("CharacterControl").transform.position.x, -58, -56);
        Assert.True(Obj("caixa").transform.position.x > -56.5f);
        // Turning PlayerCorpo by 90° makes w push it along x with near-zero z velocity.
        Obj("PlayerCorpo").transform.Rotate(0, 90, 0);
        Jogar(null, "hold 10 w");
        Vector3 v = Comp<Rigidbody>("PlayerCorpo").velocity;
        Assert.True(v.x > 9 && System.Math.Abs(v.z) < 0.01f);
        float y0 = Obj("Zuera").transform.position.y;
        Jogar(null, "wait 0.5");
        float y1 = Obj("Zuera").transform.position.y;
        Jogar(null, "wait 0.5");
        // Zuera must drop more than 30 further in the second half second than in the first, so its
        // fall speeds up.
        Assert.True(y1 - Obj("Zuera").transform.position.y > y0 - y1 + 30);
    }
}
