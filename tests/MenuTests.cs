using UnityEngine;
using Xunit;

public class MenuTests : Jogo {
    [Fact]
    public void Job01_IntroScreensThenMenuReveal() {
        string intro = Jogar("MenuPrincipal", "wait 7.1");
        Assert.Contains("active telaFacul false", intro);
        Assert.Contains("active telaGrupo true", intro);
        Assert.DoesNotContain("active logo true", intro);
        string menu = Jogar(null, "wait 7.1");
        foreach (string nome in new[] { "fade", "telaGrupo" }) Assert.Contains("active " + nome + " false", menu);
        foreach (string nome in new[] { "logo", "mainMenuHolder", "mandala1", "mandala2", "mandala3" }) Assert.Contains("active " + nome + " true", menu);
        // Qualquer tecla adianta a primeira tela.
        Assert.Contains("active telaGrupo true", Jogar("MenuPrincipal", "wait 1", "press E", "wait 2.1"));
    }
}
