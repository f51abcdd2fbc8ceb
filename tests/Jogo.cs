using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as its start does, on a fresh engine with cleared PlayerPrefs, and drives it with
/// the start's own commands; what a device would do is read from the console.
/// </summary>
public abstract class Jogo
{
    protected readonly StringWriter saida = new StringWriter();

    protected Jogo()
    {
        Console.SetOut(saida);
        Program.Iniciar();
    }

    protected static readonly string[] respostas = { "btAnswerA", "btAnswerB", "btAnswerC", "btAnswerD" };

    protected static void Comandos(params string[] linhas)
    {
        foreach (var linha in linhas)
            Program.Comando(linha);
    }

    protected static GameObject Obj(string nome) => GameObject.Find(nome);

    protected static T Script<T>() => Obj("MainGameObject").GetComponent<T>();

    protected static string Texto(string nome) => Obj(nome).GetComponent<Text>().text;

    protected static string Imagem(string nome) => Obj(nome).GetComponent<Image>().sprite.name;

    protected static bool Tocavel(string nome) => Obj(nome).GetComponent<Button>().interactable;

    protected static float Tempo() => Obj("slTimer").GetComponent<Slider>().value;

    protected static void Jogar(string modo) => Comandos("tap NovoJogo", "tap ShowUI", "tap " + modo, "wait 0.2");

    /// <summary>The visible answer button holding the right (or a wrong) answer.</summary>
    protected static string Botao(bool certo) =>
        respostas.First(n => Obj(n) != null && (Texto(n) == Script<QuizLogicScript>().sCorrecto) == certo);

    /// <summary>Taps a right or wrong answer and waits until it is judged.</summary>
    protected static string Responder(bool certo)
    {
        var nome = Botao(certo);
        Comandos("tap " + nome, "wait 3");
        return nome;
    }
}
