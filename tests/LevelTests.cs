/*
 * Walks through Level1's puzzles and events by teleporting the player or pushing boxes, then reads
 * the host log for activations, destroys, animator values and sounds. Several timed behaviours are
 * checked from both sides, with one wait just short of the deadline and one just past it. Every
 * test reloads Level1 first, then continues the same run by passing null.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Jogo {
    [Fact]
    public void Job11_YellowBoxesLightWallsOnceAndOpenTheGate() {
        Jogar("Level1", "wait 0.1");
        string s = "";
        // Box 1 goes in twice, so a lit wall must not count again: portaoLuz2 is still there
        // before box 3 is pushed and gone after it.
        foreach (int i in new[] { 1, 1, 2, 3 }) {
            Assert.DoesNotContain("destroy portaoLuz2", s);
            // x = 45 + 15·i puts box i in front of its wall: 60, 75 and 90 for boxes 1 to 3.
            Pos("boxAmarelo" + i, 45 + 15 * i, 1, 17);
            Vel("boxAmarelo" + i, 0, 0, 10);
            s += Jogar(null, "wait 0.3");
            Assert.Contains("active luz" + i + " true", s);
            Assert.Contains("active particula" + i + " true", s);
        }
        Assert.Contains("destroy portaoLuz2", s);
        Assert.Contains("anim borboleta texto=5", s);
        Assert.Contains("anim borboleta enabled true", s);
        Pos("boxAmarelo4", 105, 1, 17);
        Vel("boxAmarelo4", 0, 0, 10);
        Assert.Contains("active item2 true", Jogar(null, "wait 0.3"));
        // Setting desativa by hand makes the other gate destroy itself within 0.04 s.
        Comp<portãoLuzAbrir>("portaoLuz").desativa = true;
        Assert.Contains("destroy portaoLuz", Jogar(null, "wait 0.04"));
    }

    [Fact]
    public void Job12_ItemsOpenTheElevatorDoorsAndTheEnding() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 50, 1, -10);
        string s = Jogar(null, "wait 0.1");
        Assert.Contains("sound item_pickup on snd", s);
        Assert.Contains("active luz1Item true", s);
        Assert.Contains("destroy item1", s);
        Pos("Player", 125, 1, -25);
        s = Jogar(null, "wait 0.1", "press e", "wait 0.1");
        // One press of e at the elevator with the first item must log this whole sequence, ending
        // with textoE hidden.
        foreach (string e in new[] { "active textoE true", "sound elevadorSom on elevador", "destroy terreno", "sound item_place on fab", "anim elevador Elevador=1", "anim borboleta texto=3", "anim portaEleva1 enabled true", "active textoE false" }) Assert.Contains(e, s);
        // item2 is shown directly rather than through box 4, and standing at x = 105 then removes
        // portao1.
        Obj("item2").SetActive(true);
        Pos("Player", 105, 1, 5);
        Assert.Contains("destroy portao1", Jogar(null, "wait 0.1"));
        Pos("Player", 125, 1, -25);
        s = Jogar(null, "wait 0.1", "press e", "wait 7.5");
        Assert.Contains("anim portaEleva2 enabled true", s);
        Assert.Contains("active imagemFinal true", s);
        Assert.DoesNotContain("logoFinal", s);
        // The first escape after the ending shows the logo without loading a scene or pausing. The
        // second, after 1.5 s more, returns to MenuPrincipal.
        s = Jogar(null, "wait 1", "press escape", "wait 0.1");
        Assert.Contains("active logoFinal true", s);
        Assert.DoesNotContain("scene", s);
        Assert.DoesNotContain("timeScale 0", s);
        Assert.Equal(0.9f, Comp<CanvasRenderer>("fadeBranca").GetAlpha(), 1);
        Assert.Contains("scene MenuPrincipal", Jogar(null, "wait 1.5", "press escape", "wait 0.02"));
    }

    [Fact]
    public void ElevatorLightShowsItsMessageForFiveSeconds() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 125, 1, -15);
        Assert.Contains("active mensagem true", Jogar(null, "wait 0.1"));
        // The message appears within 0.1 s, is still there at 4.9 s in total and is gone by 5.1 s.
        Assert.DoesNotContain("destroy mensagem", Jogar(null, "wait 4.8"));
        Assert.Contains("destroy mensagem", Jogar(null, "wait 0.2"));
        Assert.Contains("destroy LuzEvador2", Jogar(null, "wait 5"));
    }

    [Fact]
    public void Job13_LeverButterflyGroundStoneAndTutorial() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", -40, 1, -10);
        Assert.Contains("active textE true", Jogar(null, "wait 0.1"));
        string s = Jogar(null, "press e", "wait 0.9");
        Assert.Contains("anim alavanca enabled true", s);
        Assert.Contains("active cubeReserva true", s);
        // At 0.9 s after the lever the cube is still Untagged. By 1.1 s it is tagged Cube and
        // non-kinematic.
        Assert.Equal("Untagged", Obj("cuboGirando").tag);
        Assert.Contains("active textE false", Jogar(null, "wait 0.2"));
        Assert.Equal("Cube", Obj("cuboGirando").tag);
        Assert.False(Comp<Rigidbody>("cuboGirando").isKinematic);

        Pos("Player", -10, 1, 0);
        Assert.Contains("anim borboleta enabled true", Jogar(null, "wait 0.1"));
        Pos("Player", -25, 1, -20);
        // Once the player is out of range, the butterfly stays on for 2.9 s and turns off by 3.1
        // s.
        Assert.DoesNotContain("enabled false", Jogar(null, "wait 2.9"));
        Assert.Contains("anim borboleta enabled false", Jogar(null, "wait 0.2"));
        s = Jogar(null, "hold 40 a", "hold 40 d", "hold 40 a");
        // Walking left, right and left again must show texto=4 only once.
        Assert.Equal(1, s.Split("anim borboleta texto=4").Length - 1);

        Pos("Player", -125, 1, 0);
        // Each tutorial step shows the next text: aiming, marking a second end, pulling the stone,
        // then letting go with f.
        Assert.Contains("active texto0 true", Jogar(null, "click ParaAnimacao", "wait 0.1"));
        s = Jogar(null, "press mouse0", "wait 0.1");
        Assert.Contains("active texto1 true", s);
        Assert.Contains("active texto0 false", s);
        Assert.Contains("active texto2 true", Jogar(null, "look 4.5 0", "press mouse0", "wait 0.1"));
        s = Jogar(null, "press mouse1", "wait 6");
        Assert.Contains("sound pedraSom on pedra", s);
        Assert.Contains("active texto3 true", s);
        s = Jogar(null, "press f", "wait 0.1");
        Assert.Contains("destroy text1", s);
        Assert.Contains("destroy dica", s);
        Assert.Contains("active texto3 false", s);
    }

    [Fact]
    public void Job14_SoundtrackStartsThenFadesToTrackTwo() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 15, 1, 0);
        Assert.Contains("sound track1 on musica", Jogar(null, "wait 0.1"));
        Pos("Player", 100, 1, 0);
        Jogar(null, "wait 2.5");
        // During the fade toward track2, volume is near 0.5 after 2.5 s, track2 starts by 5.1 s,
        // and volume is back to full by 8.2 s.
        Assert.Equal(0.5f, Comp<AudioSource>("musica").volume, 1);
        Assert.Contains("sound track2 on musica", Jogar(null, "wait 2.6"));
        Jogar(null, "wait 3.1");
        Assert.Equal(1f, Comp<AudioSource>("musica").volume);
    }

    [Fact]
    public void Job15_IguanaActionsMoveDeathAndText() {
        Jogar("Level1", "wait 0.1");
        Pos("Player", 160, 1, -5);
        // One batch of inputs must drive every iguana animator trigger and parameter listed below.
        string s = Jogar(null, "press mouse0", "look 4.5 0", "press mouse0", "press mouse1", "wait 2", "press h", "press e", "press k", "press r", "hold 5 w", "hold 5 leftarrow");
        foreach (string e in new[] { "trigger Attack", "dead=true", "trigger Hit", "trigger Eat", "trigger Death", "trigger Rebirth", "Forward=1", "Turn=-1" }) Assert.Contains("anim iguana " + e, s);
        Pos("Player", 163, 1, 1.6f);
        Assert.Contains("active textoIguana true", Jogar(null, "wait 0.1"));
        // The textoIguana text shown near the iguana is destroyed within 8 s.
        Assert.Contains("destroy textoIguana", Jogar(null, "wait 8"));
    }
}
