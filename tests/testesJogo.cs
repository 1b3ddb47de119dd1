/*
 * xUnit tests drive the game's scripts through the host. Each test loads a scene with
 * SceneManager.LoadScene and carregarPedidos, or starts the game with programa.iniciar. It then
 * sends lines through programa.clicar and checks the current scene, objects' activeSelf, Text
 * contents and PlayerPrefs keys. The helpers find objects by name, count lit stars, seed per-phase
 * scores, and answer quiz questions by reading the correct alternative off the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests live in one class and run one at a time.
public class testesJogo
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one. It clears
    /// the saved-values file, the object list and the scene name, then registers the builders
    /// again.
    /// </summary>
    public testesJogo()
    {
        // File.Delete does not throw when the file is missing, so the first test starts cleanly
        // too.
        PlayerPrefs.DeleteAll();
        SceneManager.objetos.Clear();
        SceneManager.cenaAtual = null;
        programa.registrarCenas();
    }

    /// <summary>
    /// This builds the scene and runs Start without any frame, so Update has not run and any load
    /// that Start asks for stays queued.
    /// </summary>
    static void abrir(string cena)
    {
        SceneManager.LoadScene(cena);
        SceneManager.carregarPedidos();
    }

    static GameObject objeto(string nome)
    {
        // First throws when no object has that name. Where names repeat, the earliest object in
        // the list is the one returned.
        return SceneManager.objetos.First(o => o.name == nome);
    }

    static string texto(string nome)
    {
        return objeto(nome).GetComponent<Text>().text;
    }

    static int estrelas(string prefixo)
    {
        // The prefix includes any trailing space: "fase42 estrela" checks "fase42 estrela1"
        // through "fase42 estrela3".
        return Enumerable.Range(1, 3).Count(k => objeto(prefixo + k).activeSelf);
    }

    // Saves the total in the phases given, 10 at most in each, as a saved game would hold it.
    static void salvarNotas(int total, params int[] fases)
    {
        foreach (int fase in fases)
        {
            // The total fills the phases in order, 10 at most each: 22 over 21, 22, 23 gives 10,
            // 10, 2, and 9 gives 9, 0, 0. Any amount beyond 10 per phase is dropped.
            PlayerPrefs.SetInt("notaFinalTemporaria" + fase, Math.Min(10, total));
            total -= Math.Min(10, total);
        }
    }

    // "certa" and "errada" click the right alternative or another of 1 to 4; any other text is sent as it is.
    static void responder(params string[] respostas)
    {
        foreach (string resposta in respostas)
        {
            // The quiz is read again for each answer, since every click can show a new question.
            // The shown question's index in perguntas gives its entry in corretas.
            var quiz = objeto("controlePerguntasErespostas").GetComponent<controlePerguntasErespostas>();
            string correta = quiz.corretas[Array.IndexOf(quiz.perguntas, texto("txtpergunta"))];
            int certa = Enumerable.Range(1, 4).First(k => texto("resposta" + k) == correta);
            // certa % 4 + 1 always picks another slot from 1 to 4: slot 4 gives 1 and slot 2 gives
            // 3.
            programa.clicar("resposta " + (resposta == "certa" ? certa : resposta == "errada" ? certa % 4 + 1 : resposta));
        }
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void aberturaTocaMusicaSemMuteEVaiParaTelaInicial(int mute, bool tocando)
    {
        // With mute 0 the test expects the music playing, and with 1 not. The frame run inside
        // iniciar is what moves the game on to telaInicial.
        PlayerPrefs.SetInt("mute", mute);
        programa.iniciar();
        Assert.Equal("telaInicial", SceneManager.cenaAtual);
        Assert.Equal(tocando, objeto("som").GetComponent<AudioSource>().isPlaying);
    }

    [Theory]
    [InlineData("telaInicial", "carregaCena nivel2", "nivel2")]
    [InlineData("nivel1", "faseSelecionada faseJogo12", "faseJogo12")]
    [InlineData("telaResultado", "Voltar telaInicial", "telaInicial")]
    public void cliqueMostraCena(string inicio, string clique, string cena)
    {
        abrir(inicio);
        programa.clicar(clique);
        Assert.Equal(cena, SceneManager.cenaAtual);
    }

    [Fact]
    public void apagarTudoApagaAsChaves()
    {
        PlayerPrefs.SetInt("notaFinal11", 10);
        PlayerPrefs.SetInt("mute", 1);
        abrir("telaInicial");
        programa.clicar("apagarTudo");
        // GetInt returns 0 for a missing key, so a sum of 0 means both keys were cleared.
        Assert.Equal(0, PlayerPrefs.GetInt("notaFinal11") + PlayerPrefs.GetInt("mute"));
    }

    [Fact]
    public void muteEscondeEMostraAMusica()
    {
        // iniciar is used rather than abrir so that the som object from abertura exists on
        // telaInicial.
        programa.iniciar();
        programa.clicar("mute");
        Assert.False(objeto("som").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        programa.clicar("mute");
        Assert.True(objeto("som").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("mute"));
    }

    [Fact]
    public void escapeAbrePainelEContinuarFecha()
    {
        abrir("telaInicial");
        programa.clicar("Escape");
        Assert.True(objeto("painelSair").activeSelf);
        programa.clicar("Continuar");
        Assert.False(objeto("painelSair").activeSelf);
    }

    [Fact]
    public void faseMostraCadaPerguntaUmaVezESalvaANota()
    {
        abrir("faseJogo21");
        var vistas = new List<string>();
        for (int i = 1; i <= 3; i++)
        {
            Assert.Equal("Pergunta " + i + " de 3 questões", texto("Inforesposta"));
            vistas.Add(texto("txtpergunta"));
            responder("certa");
        }
        Assert.Equal(3, vistas.Distinct().Count());
        Assert.Equal("telaResultado", SceneManager.cenaAtual);
        Assert.Equal(10, PlayerPrefs.GetInt("notaFinal21"));
        Assert.Equal(3, PlayerPrefs.GetInt("acertos21"));
    }

    [Fact]
    public void outraRespostaNaoPontuaENotaArredonda()
    {
        // "5" matches no alternative and is sent as "resposta 5". The test expects it to score
        // nothing but still move on, leaving 2 right out of 3: 10 × 2 / 3 ≈ 6.67, which rounds to
        // 7.
        abrir("faseJogo11");
        responder("certa", "5");
        Assert.Equal("Pergunta 3 de 3 questões", texto("Inforesposta"));
        responder("certa");
        Assert.Equal(7, PlayerPrefs.GetInt("notaFinalTemporaria11"));
        Assert.Equal(2, PlayerPrefs.GetInt("acertostemporarios11"));
    }

    [Fact]
    public void tentativaPiorGuardaAMelhorNotaEJogarNovamenteRepeteAFase()
    {
        abrir("faseJogo32");
        responder("certa", "certa", "certa");
        programa.clicar("jogarNovamente");
        Assert.Equal("faseJogo32", SceneManager.cenaAtual);
        // After three wrong answers the temporary keys hold 0, while the saved best of 10 and 3
        // must stay.
        responder("errada", "errada", "errada");
        Assert.Equal(10, PlayerPrefs.GetInt("notaFinal32"));
        Assert.Equal(3, PlayerPrefs.GetInt("acertos32"));
        Assert.Equal(0, PlayerPrefs.GetInt("notaFinalTemporaria32"));
        Assert.Equal(0, PlayerPrefs.GetInt("acertostemporarios32"));
    }

    [Theory]
    [InlineData(0, 0, 0, "Que pena, nenhuma questão correta nessa fase. Tente novamente!")]
    [InlineData(3, 1, 0, "Quantidade de acertos:  1. Tente acertar mais que 6 questões para adquirir estrelas ")]
    [InlineData(6, 2, 1, "Você acertou 2 questões nessa fase, está melhorando.")]
    [InlineData(8, 2, 2, "Você acertou 2 questões nessa fase, está melhorando.")]
    [InlineData(10, 3, 3, "Parabéns!!!")]
    public void resultadoMostraNotaEstrelasEMensagem(int nota, int acertos, int quantas, string mensagem)
    {
        // The idFase key tells the result screen which phase's temporary keys to read, here 22. In
        // the rows, 6, 8 and 10 earn one, two and three stars, and 3 earns none.
        PlayerPrefs.SetInt("idFase", 22);
        PlayerPrefs.SetInt("notaFinalTemporaria22", nota);
        PlayerPrefs.SetInt("acertostemporarios22", acertos);
        abrir("telaResultado");
        Assert.Equal(nota.ToString(), texto("InfoNota"));
        Assert.Equal(quantas, estrelas("estrela"));
        Assert.Equal(mensagem, texto("InfoQtQuestoes"));
    }

    [Fact]
    public void nivelMostraEstrelasDasFasesEJogarIniciaAFase()
    {
        PlayerPrefs.SetInt("notaFinalTemporaria41", 10);
        PlayerPrefs.SetInt("notaFinalTemporaria42", 8);
        PlayerPrefs.SetInt("notaFinalTemporaria43", 6);
        abrir("nivel4");
        // Stars follow each phase's temporary score: 10, 8 and 6 give 3, 2 and 1.
        Assert.Equal(new[] { 3, 2, 1 }, new[] { 41, 42, 43 }.Select(f => estrelas("fase" + f + " estrela")));
        programa.clicar("jogar 43");
        Assert.Equal(43, PlayerPrefs.GetInt("NivelAtual"));
        Assert.Equal("faseJogo43", SceneManager.cenaAtual);
    }

    [Theory]
    [InlineData(30, "trofeuOuro")]
    [InlineData(22, "trofeuPrata")]
    [InlineData(10, "trofeuBronze")]
    [InlineData(9, null)]
    public void nivelMostraTrofeuDaSomaDasFases(int total, string trofeu)
    {
        // The trophy follows the level's three-phase sum: 30 gives gold, 22 silver, 10 bronze and
        // 9 nothing.
        salvarNotas(total, 21, 22, 23);
        abrir("nivel2");
        var ativos = new[] { "trofeuOuro", "trofeuPrata", "trofeuBronze" }.Where(t => objeto(t).activeSelf);
        Assert.Equal(trofeu == null ? new string[0] : new[] { trofeu }, ativos);
    }

    [Theory]
    [InlineData(120, "Mestre")]
    [InlineData(90, "Veterano")]
    [InlineData(60, "Ninja")]
    [InlineData(30, "Calouro")]
    [InlineData(20, "")]
    public void diplomaMostraTituloDasDozeFases(int total, string titulo)
    {
        // The title follows the sum over all twelve phases, from 120 (Mestre) down to an empty
        // title for 20. Escape then has to open the exit panel on this screen as well.
        salvarNotas(total, 11, 12, 13, 21, 22, 23, 31, 32, 33, 41, 42, 43);
        abrir("telaDiploma");
        Assert.Equal(titulo, texto("txtInfoDiploma"));
        programa.clicar("Escape");
        Assert.True(objeto("painelSair").activeSelf);
    }
}
