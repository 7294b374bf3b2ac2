/*
 * Checks the MenuPrincipal intro timings, the main menu's panels, sounds and scene changes, and
 * the screen, quality and mixer settings. All checks read what the host logs. The settings checks
 * also run in Level1, and the last test samples the logo's spin and a light's pulse over time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

public class MenuTests : Jogo {
    [Fact]
    public void Job01_IntroScreensThenMenuReveal() {
        // The first screen ends within 7.1 s while the logo stays hidden. By 14.2 s the fade and
        // the second screen are gone and the menu shows.
        string intro = Jogar("MenuPrincipal", "wait 7.1");
        Assert.Contains("active telaFacul false", intro);
        Assert.Contains("active telaGrupo true", intro);
        Assert.DoesNotContain("active logo true", intro);
        string menu = Jogar(null, "wait 7.1");
        foreach (string nome in new[] { "fade", "telaGrupo" }) Assert.Contains("active " + nome + " false", menu);
        foreach (string nome in new[] { "logo", "mainMenuHolder", "mandala1", "mandala2", "mandala3" }) Assert.Contains("active " + nome + " true", menu);
        // Qualquer tecla adianta a primeira tela.
        Assert.Contains("active telaGrupo true", Jogar("MenuPrincipal", "wait 1", "press E", "wait 2.1"));
        // A segunda tela dura o seu tempo inteiro depois da tecla.
        Assert.DoesNotContain("active telaGrupo false", Jogar(null, "wait 6.8"));
    }
}

public class MainMenuTests : Jogo {
    [Fact]
    public void Job02_MainMenuPanelsSoundsPlayAndQuit() {
        // The 14.2 s wait lets the intro finish before any button is clicked.
        string s = Jogar("MenuPrincipal", "wait 14.2", "click Credits", "click OptionsMenu", "click MainMenu", "click TocaSom");
        Assert.Matches("active credits true(.|\n)*active optionMenuHolder true(.|\n)*active credits false", s);
        Assert.Matches("sound audios[012] on botao", s);
        s = Jogar(null, "click Play", "wait 0.04");
        Assert.Matches("active frontTela true(.|\n)*scene Level1", s);
        Assert.Contains("quit", Jogar("MenuPrincipal", "click Quit", "wait 1"));
        Assert.True(Host.Quitted);
    }

    [Theory]
    [InlineData("MenuPrincipal")]
    [InlineData("Level1")]
    public void Job03_ResolutionFullScreenAndQuality(string cena) {
        // Resolution option 1 logs 1366x768 windowed. Turning full screen on must end the log with
        // 1920x1080.
        string s = Jogar(cena, "click SetScreenResolution 1", "click SetFullScreen true");
        Assert.Contains("resolution 1366x768 fullscreen false\n", s);
        Assert.EndsWith("resolution 1920x1080 fullscreen true\n", s);
        // Reflection finds every script with a resolutionToggles field. While full screen is on,
        // all of its toggles must be disabled.
        Assert.All(Host.Scripts().SelectMany(m => (Toggle[])m.GetType().GetField("resolutionToggles")?.GetValue(m) ?? new Toggle[0]), t => Assert.False(t.interactable));
        Assert.EndsWith("resolution 1366x768 fullscreen false\n", Jogar(null, "click SetFullScreen false"));
        string q = Jogar(null, "click SetQuality 0", "click SetQuality 1", "click SetQuality 2", "click SetQuality 3", "click SetQuality 4");
        // Five calls log only four lines, read after dropping each line's time column: quality 5,
        // 4, 2 and 0, in that order.
        Assert.Equal(new[] { "quality 5", "quality 4", "quality 2", "quality 0" }, q.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(' ', 2)[1]));
    }

    [Fact]
    public void Job04_VolumeSlidersSetTheMixer() {
        // Slider values reach the mixer unchanged, including negative and decimal values.
        string s = Jogar("MenuPrincipal", "click SetMasterLvl -20", "click SetMusicLvl -5.5", "click SetSfxLvl 0");
        Assert.Contains("mixer masterVol=-20\n", s);
        Assert.Contains("mixer musicVol=-5.5\n", s);
        Assert.Contains("mixer sfxVol=0\n", s);
    }

    [Fact]
    public void Job16_LogoSpinsAndLightsPulse() {
        Jogar("MenuPrincipal", "wait 14.2");
        float antes = Obj("logo").transform.rotation.eulerAngles.z;
        Jogar(null, "wait 1");
        // The logo turns about 50 degrees per second of play.
        Assert.Equal(50, Obj("logo").transform.rotation.eulerAngles.z - antes, 1);
        Jogar("Level1");
        var vistos = new List<float>();
        // 300 samples taken every 0.02 s cover 6 s. The light's intensity must peak between 2.5
        // and 2.6 and dip to between 0.9 and 1.
        for (int i = 0; i < 300; i++) {
            Jogar(null, "wait 0.02");
            vistos.Add(Comp<Light>("pointLight").intensity);
        }
        Assert.InRange(vistos.Max(), 2.5f, 2.6f);
        Assert.InRange(vistos.Min(), 0.9f, 1f);
    }
}
