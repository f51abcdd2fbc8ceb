/*
 * Drives the game from text. Main picks the question file, boots a fresh engine through Iniciar,
 * then passes each line of standard input to Comando. Comando acts on the named active object at
 * once and then advances one frame of 0.02 seconds. Effects the command requests, such as a scene
 * load, therefore take place within that same command.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's start: registers the scenes, loads the main menu, then plays the commands read from
/// standard input, one frame after each.
/// </summary>
public static class Program
{
    /// <summary>Length of a frame, in seconds of game time.</summary>
    public const float frame = 0.02f;

    public static void Main(string[] args)
    {
        if (args.Length > 0)
            Cenas.ficheiroPerguntas = args[0];
        Iniciar();
        string linha;
        // All the work happens in the condition, which stops on Engine.quit set by
        // Application.Quit, on end of input, or when Comando returns false.
        while (!Engine.quit && (linha = Console.ReadLine()) != null && Comando(linha))
        {
        }
    }

    public static void Iniciar()
    {
        Engine.Boot(Cenas.lista);
        // LoadLevel only marks the scene as pending; the frame that follows builds MenuPrincipal
        // and sends it Awake, Main and Start.
        Application.LoadLevel("MenuPrincipal");
        Engine.Frame(frame);
    }

    /// <summary>tap NAME, type NAME TEXT, key escape, wait SECONDS, show or quit; false on quit.</summary>
    public static bool Comando(string linha)
    {
        // The split gives at most three parts, so the text for type keeps its spaces; Find sees
        // only active objects and returns the first with that name.
        var partes = linha.Trim().Split(' ', 3);
        var objeto = partes.Length > 1 ? GameObject.Find(partes[1]) : null;
        switch (partes[0])
        {
            case "tap":
                var botao = objeto?.GetComponent<Button>();
                // A missing or non-interactable button is reported instead of clicked; listeners
                // run at once, before the command's frame.
                if (botao != null && botao.interactable)
                    botao.onClick.Invoke();
                else
                    Console.WriteLine("cannot tap: " + linha);
                break;
            case "type":
                var texto = objeto?.GetComponent<Text>();
                if (texto != null)
                    texto.text = partes.Length > 2 ? partes[2] : "";
                else
                    Console.WriteLine("no text field: " + linha);
                break;
            case "key" when partes.Length > 1 && partes[1] == "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "wait" when partes.Length > 1 && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var segundos):
                // Time is rounded to whole frames: wait 0.2 runs 10 frames, and the trailing frame
                // makes 11. A zero or negative wait runs only the trailing frame, and an
                // unparsable one falls through to unknown command.
                for (var n = (int)Math.Round(segundos / frame); n > 0 && !Engine.quit; n--)
                    Engine.Frame(frame);
                break;
            case "show":
                Mostrar();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + linha);
                break;
        }
        // Every command except quit ends with this frame, including unknown ones.
        Engine.Frame(frame);
        return true;
    }

    /// <summary>The scene's name, then each active object with its text, button, image and slider.</summary>
    static void Mostrar()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (var objeto in Engine.objects)
        {
            // Objects are listed in creation order; inactive ones and those under an inactive
            // parent are skipped.
            if (!objeto.activeInHierarchy)
                continue;
            var linha = "  " + objeto.name;
            var texto = objeto.GetComponent<Text>();
            if (texto != null)
                linha += " \"" + texto.text + "\"";
            var botao = objeto.GetComponent<Button>();
            if (botao != null)
                linha += botao.interactable ? " [tap]" : " [off]";
            var imagem = objeto.GetComponent<Image>();
            if (imagem?.sprite != null)
                linha += " image=" + imagem.sprite.name;
            var barra = objeto.GetComponent<Slider>();
            if (barra != null)
                linha += " value=" + barra.value.ToString("0.##", CultureInfo.InvariantCulture);
            Console.WriteLine(linha);
        }
    }
}
