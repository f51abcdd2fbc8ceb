/*
 * Plays each feature of the game end to end through the text commands Program reads. It then
 * checks scene names, visibility through GameObject.Find, texts, sprite names, PlayerPrefs and the
 * console lines the engine prints. Each test starts from the fresh engine that the Jogo
 * constructor boots, so settings read 0 unless the test sets them first. Timings count on every
 * command adding one 0.02-second frame after its action.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game.</summary>
public class Trabalhos : Jogo
{
    [Fact]
    public void MenuOpensItsScenesAndPages()
    {
        // Program.Iniciar reboots the engine for each case, so every tap starts from the main
        // menu; the loop ends in Sobre, whose buttons are tapped next.
        foreach (var (botao, cena) in new[] { ("NovoJogo", "SelectGame"), ("Definicoes", "Definicoes"), ("Enciclopedia", "Enciclopedia"), ("Ajuda", "Ajuda"), ("Sobre", "Sobre") })
        {
            Program.Iniciar();
            Comandos("tap " + botao);
            Assert.Equal(cena, Application.loadedLevelName);
        }
        Comandos("tap TermosUso", "tap Privacidade", "tap Creditos");
        Assert.Equal("Creditos", Application.loadedLevelName);
        Assert.Contains("[device] open https://www.ixnoza.com/termos-de-uso.html", saida.ToString());
        Assert.Contains("[device] open https://www.ixnoza.com/declaracao-de-privacidade.html", saida.ToString());
    }

    [Fact]
    public void CampaignIsChosenAndLoadedThroughTheOverlay()
    {
        Comandos("tap NovoJogo");
        // Index 1 of the build list is SelectGame, and its mode buttons stay unfindable until
        // ShowUI.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(Obj("btCampanha"));
        Comandos("tap ShowUI", "tap btCampanha");
        Assert.NotNull(Obj("background"));
        // wait 0 runs no frames of its own, only its trailing frame; together with the tap's
        // frame, that makes two frames of the asynchronous load.
        Comandos("wait 0");
        Assert.Equal(2, Obj("progressBar").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal("20%", Texto("progressText"));
        // Ten more frames plus the trailing one let the load complete and GameCampanha get built.
        Comandos("wait 0.2");
        Assert.Equal("GameCampanha", Application.loadedLevelName);
        Assert.Equal("Campanha", PlayerPrefs.GetString("tipogame"));
    }

    [Fact]
    public void EveryQuestionOfTheFileIsAskedOnceThenGameOver()
    {
        var ficheiro = XDocument.Load(Cenas.ficheiroPerguntas).Root.Elements().ToList();
        var feitas = new List<string>();
        Jogar("btCampanha");
        while (Application.loadedLevelName == "GameCampanha")
        {
            // Single fails if the shown question is absent from the file or appears in it twice.
            var pergunta = ficheiro.Single(p => p.Element("question").Value == Texto("Question"));
            // Both sides are sorted, so the answers match whatever order the buttons show them in.
            Assert.Equal(new[] { "answerA", "answerB", "answerC", "answerD" }.Select(e => pergunta.Element(e).Value).OrderBy(t => t),
                respostas.Select(Texto).OrderBy(t => t));
            feitas.Add(Texto("Question"));
            Responder(true);
            Comandos("wait 2");
        }
        // Both the distinct count and the raw count equal the file's size, so no question repeats
        // and none is skipped before GameOver.
        Assert.Equal(ficheiro.Count, feitas.Distinct().Count());
        Assert.Equal(ficheiro.Count, feitas.Count);
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void AnswerIsJudgedAfterThreeSeconds()
    {
        // Sound and Show are switched on here, since the engine starts with empty PlayerPrefs,
        // where GetInt gives 0.
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Show", 1);
        Jogar("btCampanha");
        var certo = Botao(true);
        var outro = Botao(false);
        // The two taps and wait 1.1 make about 1.16 seconds since the first tap; the second tap
        // leaves the other button's sprite unchanged.
        Comandos("tap " + certo, "tap " + outro, "wait 1.1");
        Assert.Equal("btNormal", Imagem(outro));
        // At about 2.88 seconds the suspense sound has played, yet the score is still 0.
        Comandos("wait 1.7");
        Assert.Contains("[sound] SuspenseAnswer", saida.ToString());
        Assert.Equal("0 Pts", Texto("txtScore"));
        // Past 3 seconds (about 3.10), the right button shows btCorrect and 100 points are added.
        Comandos("wait 0.2");
        Assert.Equal("btCorrect", Imagem(certo));
        Assert.Equal("100 Pts", Texto("txtScore"));
        var pergunta = Texto("Question");
        Comandos("wait 2");
        Assert.NotEqual(pergunta, Texto("Question"));

        certo = Botao(true);
        var errado = Responder(false);
        // A wrong answer marks the tapped button btError and the right one btCorrect, then
        // GameOver follows a second later.
        Assert.Equal("btError", Imagem(errado));
        Assert.Equal("btCorrect", Imagem(certo));
        Assert.Contains("[sound] Errado", saida.ToString());
        Comandos("wait 1");
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void ThirdRightAnswerReachesTheFirstRank()
    {
        PlayerPrefs.SetInt("Sound", 1);
        Jogar("btCampanha");
        Responder(true);
        Comandos("wait 2");
        Responder(true);
        Comandos("wait 2");
        Responder(true);
        // 300 points reach the first threshold. Right after judging, bgNivel is hidden; a second
        // later it shows the rank, and the score includes the bonus.
        Assert.Null(Obj("bgNivel"));
        Comandos("wait 1");
        Assert.Equal("Subiu de nível: Iniciante", Texto("txtNivel"));
        Assert.Equal("500 Pts", Texto("txtScore"));
        Assert.Contains("[sound] NivelUp", saida.ToString());
    }

    [Fact]
    public void TimerDrainsHoldsRefillsAndEndsTheGame()
    {
        Jogar("btRelogio");
        Assert.Equal("Contra-Relógio", PlayerPrefs.GetString("tipogame"));
        // Six seconds in, one more second must drain about one unit from the slider.
        Comandos("wait 6");
        var antes = Tempo();
        Comandos("wait 1");
        Assert.InRange(antes - Tempo(), 0.9f, 1.1f);
        antes = Tempo();
        Comandos("tap btTime");
        // The lifeline adds about five, give or take the tap's own frame, and can no longer be
        // tapped afterwards.
        Assert.InRange(Tempo() - antes, 4.85f, 5.05f);
        Assert.False(Tocavel("btTime"));

        Comandos("tap " + Botao(true));
        antes = Tempo();
        // While the tapped answer is judged, the timer holds still. After the next question it is
        // back near 10, and 10.5 seconds without answering end the game.
        Comandos("wait 2.5");
        Assert.Equal(antes, Tempo());
        Comandos("wait 2.5");
        Assert.InRange(Tempo(), 9.5f, 10f);
        Comandos("wait 10.5");
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void SkipGivesANewQuestionOnce()
    {
        Jogar("btCampanha");
        var pergunta = Texto("Question");
        // Skipping shows another question without adding points and disables the button.
        Comandos("tap btNextQuestion");
        Assert.NotEqual(pergunta, Texto("Question"));
        Assert.Equal("0 Pts", Texto("txtScore"));
        Assert.False(Tocavel("btNextQuestion"));
    }

    [Fact]
    public void AskAFriendSendsTheQuestionBySms()
    {
        PlayerPrefs.SetInt("SMS", 1);
        PlayerPrefs.SetString("TelefoneNumber", "923000001");
        Jogar("btCampanha");
        // With SMS on, the half-chance button is not findable, and the friend window opens
        // prefilled with the stored number.
        Assert.Null(Obj("btHalfChance"));
        Comandos("tap btTelefone");
        Assert.Equal("923000001", Texto("txtTelefone"));
        // type replaces the field's text. Sending hides the window, stores the new number and
        // opens an sms URI whose body, the question plus a signature line, is escaped by
        // Uri.EscapeDataString.
        Comandos("type txtTelefone 923000002", "tap btEnviarMsg");
        Assert.Null(Obj("MaskTelefone"));
        Assert.Equal("923000002", PlayerPrefs.GetString("TelefoneNumber"));
        Assert.Contains("[device] open sms:923000002?body=" + System.Uri.EscapeDataString(Texto("Question") + "\n\nEnviado do jogo Conheço Angola") + "\n", saida.ToString());
        Assert.False(Tocavel("btTelefone"));
    }

    [Fact]
    public void AudienceVoteFillsThePanelOnce()
    {
        Jogar("btCampanha");
        Comandos("tap btProbabilidade");
        // Each label joins the letter and that button's answer, and each share ends in a percent
        // sign.
        Assert.Equal("A: " + Texto("btAnswerA"), Texto("txtA"));
        Assert.Equal("D: " + Texto("btAnswerD"), Texto("txtD"));
        Assert.EndsWith("%", Texto("txtBper"));
        Comandos("tap CloseProbabilidade");
        Assert.Null(Obj("ShowProbabilidade"));
        Assert.False(Tocavel("btProbabilidade"));
    }

    [Fact]
    public void HalfChanceHidesTwoWrongAnswersUntilTheNextQuestion()
    {
        Jogar("btCampanha");
        Comandos("tap btHalfChance");
        // Only two answer buttons stay findable, one of them the right one; the next question
        // brings back all four.
        var visiveis = respostas.Where(n => Obj(n) != null).ToList();
        Assert.Equal(2, visiveis.Count);
        Assert.Contains(Script<QuizLogicScript>().sCorrecto, visiveis.Select(Texto));
        Assert.False(Tocavel("btHalfChance"));
        Responder(true);
        Comandos("wait 2");
        Assert.All(respostas, n => Assert.NotNull(Obj(n)));
    }

    [Fact]
    public void GameOverShowsTheScoreAndRepeatsTheMode()
    {
        Jogar("btCampanha");
        Responder(true);
        Comandos("wait 2");
        Responder(false);
        Comandos("wait 1");
        // One right answer then a wrong one ends with 100 points; RepetirJogo then reloads the
        // campaign, the mode that was played.
        Assert.Equal("Fizeste 100 Pontos", Texto("txtScoreFinal"));
        Comandos("tap RepetirJogo");
        Assert.Equal("GameCampanha", Application.loadedLevelName);
        Responder(false);
        Comandos("wait 1", "tap MenuPrincipal");
        Assert.Equal("MenuPrincipal", Application.loadedLevelName);
    }

    [Fact]
    public void SettingsAreStoredAndShownByTheirButtons()
    {
        Comandos("tap Definicoes");
        // Every setting starts off because PlayerPrefs are empty. Toggling them, leaving and
        // reopening shows them on and stores 1.
        Assert.Equal("imgSoundOff", Imagem("btSound"));
        Assert.Equal("imgShowOff", Imagem("btShow"));
        Assert.Equal("imgSMSOff", Imagem("btSMS"));
        Comandos("tap btSound", "tap btShow", "tap btSMS", "key escape", "tap Definicoes");
        Assert.Contains("[sound] play MainGameObject", saida.ToString());
        Assert.Equal("imgSound", Imagem("btSound"));
        Assert.Equal("imgShowOn", Imagem("btShow"));
        Assert.Equal("imgSMSOn", Imagem("btSMS"));
        Assert.Equal(1, PlayerPrefs.GetInt("Show"));
        Assert.Equal(1, PlayerPrefs.GetInt("SMS"));

        // Turning sound off stops the menu's audio, and an answer tapped later plays no suspense
        // sound.
        Comandos("tap btSound");
        Assert.Equal("imgSoundOff", Imagem("btSound"));
        Assert.Contains("[sound] stop MainGameObject", saida.ToString());
        Comandos("key escape");
        Jogar("btCampanha");
        Comandos("tap btAnswerA", "wait 1");
        Assert.DoesNotContain("[sound] SuspenseAnswer", saida.ToString());
    }

    [Fact]
    public void BackKeyConfirmsInMenuAndGameAndGoesBackElsewhere()
    {
        Comandos("key escape");
        Assert.NotNull(Obj("closeWindow"));
        // The confirm window sets timeScale to 0; a second escape closes it and restores 1.
        Assert.Equal(0, Time.timeScale);
        Comandos("key escape");
        Assert.Null(Obj("closeWindow"));
        Assert.Equal(1, Time.timeScale);
        Comandos("tap Sobre", "key escape");
        Assert.Equal("Definicoes", Application.loadedLevelName);
        Comandos("key escape");

        Jogar("btCampanha");
        // With scaled time stopped by the window, five seconds of frames leave the tapped answer
        // unjudged on btTouch.
        Comandos("tap btAnswerA", "key escape", "wait 5");
        Assert.Equal("btTouch", Imagem("btAnswerA"));
        Comandos("tap CloseSim");
        Assert.Equal("MenuPrincipal", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        // On the main menu, confirming quits, which sets Engine.quit.
        Comandos("key escape", "tap CloseSim");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RateUsIsAskedOnTheTenthMenuOpening()
    {
        // The boot is the first opening, so nine returns from Enciclopedia bring the tenth, which
        // shows the prompt.
        for (var aberturas = 1; aberturas < 10; aberturas++)
        {
            Assert.Null(Obj("maskRateUs"));
            Comandos("tap Enciclopedia", "key escape");
        }
        Comandos("tap RateUs");
        Assert.Contains("[device] open https://play.google.com/store/apps/details?id=com.example.quiz", saida.ToString());
        Assert.Null(Obj("maskRateUs"));
        // After RateUs, setting rateUs back to 1 still brings no prompt on return.
        PlayerPrefs.SetInt("rateUs", 1);
        Comandos("tap Enciclopedia", "key escape");
        Assert.Null(Obj("maskRateUs"));
    }
}
