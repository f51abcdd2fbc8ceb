/*
 * Checks the numeric rules of the lifelines, the timer, the ranks and the rate prompt by calling
 * script methods or setting fields directly, then reads the scene through Jogo's helpers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, where a fault would slip past the job tests.</summary>
public class Regras : Jogo
{
    [Fact]
    public void AudienceSharesSumTo100WithTheLargestOnTheRightAnswer()
    {
        Jogar("btCampanha");
        var quiz = Script<QuizLogicScript>();
        var ajuda = Script<Show_drawGroupScript>();
        // Sixty questions, each with a new audience draw. The right button's index comes from
        // matching its text to sCorrecto, and every other share must be strictly smaller.
        for (var vez = 0; vez < 60; vez++)
        {
            quiz.ExecuteGame();
            ajuda.AutomaticShow();
            var partes = new[] { ajuda.txtAper, ajuda.txtBper, ajuda.txtCper, ajuda.txtDper }.Select(t => int.Parse(t.text.TrimEnd('%'))).ToArray();
            Assert.Equal(partes.Select(p => (float)p), new[] { ajuda.perGraficoA, ajuda.perGraficoB, ajuda.perGraficoC, ajuda.perGraficoD }.Select(s => s.value));
            Assert.Equal(100, partes.Sum());
            var certo = respostas.Select(Texto).ToList().IndexOf(quiz.sCorrecto);
            Assert.All(partes.Where((p, i) => i != certo), p => Assert.True(p < partes[certo]));
        }
    }

    [Fact]
    public void MoreTimeStopsAtTen()
    {
        Jogar("btRelogio");
        // Three seconds of drain leave about 7, and the lifeline's addition would pass 10. The
        // value must therefore stop at the slider's maximum, less at most the drain of the tap's
        // trailing frame.
        Comandos("wait 3", "tap btTime");
        Assert.InRange(Tempo(), 9.85f, 10f);
    }

    [Fact]
    public void EachRankAddsTheNextBonus()
    {
        Jogar("btCampanha");
        var score = Script<ScoreScript>();
        // Each pair is one right answer of 100 plus the rank's bonus. For example, 200+100 reaches
        // 300 and shows 500, which gives bonuses of 200, 300, 400 and 500.
        foreach (var (antes, nivel, depois) in new[] { (200, "Iniciante", 500), (900, "Conhecedor", 1300), (1900, "Patriota", 2400), (2900, "Soba", 3500) })
        {
            score.score = antes;
            score.ScorePlus();
            Comandos("wait 1");
            Assert.Equal(nivel, score.NivelPlayer);
            Assert.Equal(depois + " Pts", Texto("txtScore"));
        }
    }

    [Fact]
    public void RateUsLaterAsksAgainNoThanksNeverAgain()
    {
        // rateUs is set to 1 before each return to the menu. After AskLater the next return
        // prompts again; after NoThanks it does not.
        foreach (var (escolha, deNovo) in new[] { ("AskLater", true), ("NoThanks", false) })
        {
            PlayerPrefs.SetInt("rateUs", 1);
            Comandos("tap Enciclopedia", "key escape", "tap " + escolha);
            Assert.Null(Obj("maskRateUs"));
            PlayerPrefs.SetInt("rateUs", 1);
            Comandos("tap Enciclopedia", "key escape");
            Assert.Equal(deNovo, Obj("maskRateUs") != null);
        }
    }
}
