/*
 * Supplies the engine's build list, pairing each scene name with a method that Engine.Load runs
 * after clearing the old scene's objects. Each helper here creates a GameObject through Objeto,
 * whose constructor adds it to Engine.objects, so everything made belongs to the scene being
 * loaded. Scripts are added to MainGameObject in a fixed order, and the engine sends Awake, Main,
 * Start and Update to components in the order they were added. All fields and click listeners are
 * wired before any message is sent, because Load sends Awake and Main only after the build method
 * returns.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as its scene file would: the objects the scripts find by name, the objects
/// their fields refer to, the values set on them and what each button's click calls.
/// </summary>
public static class Cenas
{
    /// <summary>
    /// Read by Jogo on every build of a game scene, so a path that Program.Main sets from its first
    /// argument beforehand takes effect; File.ReadAllText throws if the file is missing.
    /// </summary>
    public static string ficheiroPerguntas = Path.Combine(AppContext.BaseDirectory, "perguntas.xml");

    /// <summary>The build list, in the order that gives Application.loadedLevel.</summary>
    public static readonly (string, Action)[] lista =
    {
        ("MenuPrincipal", MenuPrincipal), ("SelectGame", Escolha), ("GameCampanha", Jogo), ("GameTime", Jogo),
        ("GameOver", FimDeJogo), ("Definicoes", Definicoes), ("Sobre", Sobre),
        ("Creditos", () => Escape(Objeto("MainGameObject"), 4)), ("Ajuda", () => Escape(Objeto("MainGameObject"), 3)),
        ("Enciclopedia", () => Escape(Objeto("MainGameObject"), 5))
    };

    static void MenuPrincipal()
    {
        var main = Objeto("MainGameObject");
        // Each name must match a parameterless method of MenuLogicScript, because Botoes binds the
        // button of that name to the method of the same name.
        Botoes(main.AddComponent<MenuLogicScript>(), "NovoJogo", "Definicoes", "Sobre", "Enciclopedia", "Ajuda");
        // Level 1 is not above 2, so the main menu gets the confirm window with its CloseSim and
        // Close buttons.
        Escape(main, 1);
        var rate = main.AddComponent<RateUsScript>();
        rate.urlRate = "https://play.google.com/store/apps/details?id=com.example.quiz";
        rate.maskRateUs = Objeto("maskRateUs");
        // The three choice buttons are children of maskRateUs, so hiding the mask hides them all
        // and GameObject.Find no longer reaches them.
        Botao("RateUs", rate.RateUs, rate.maskRateUs);
        Botao("NoThanks", rate.NoThanks, rate.maskRateUs);
        Botao("AskLater", rate.AskLater, rate.maskRateUs);
        main.AddComponent<AudioSource>();
    }

    static void Escolha()
    {
        var main = Objeto("MainGameObject");
        var menu = main.AddComponent<MenuLogicScript>();
        Escape(main, 5);
        var select = main.AddComponent<SelectGame>();
        Botao("ShowUI", select.ShowUI);
        // SelectGame holds the buttons' objects; btMaratona gets no click listener, so tapping it
        // does nothing.
        select.btCampanha = Botao("btCampanha", menu.JogarCampanha).gameObject;
        select.btMaratona = Botao("btMaratona", null).gameObject;
        select.btRelogio = Botao("btRelogio", menu.JogarRelogio).gameObject;
        // progressText and progressBar sit under background, which sits under the LoadingScreen
        // object, so deactivating either parent hides both.
        var loading = Objeto("LoadingScreen").AddComponent<LoadingScreen>();
        loading.background = Objeto("background", loading.gameObject);
        loading.progressText = Texto("progressText", loading.background);
        // The Slider clamps every value this bar takes to the range 0 to 10.
        loading.progressBar = Barra("progressBar", 10, loading.background);
    }

    /// <summary>GameCampanha and GameTime; only GameTime has the timer and the more-time lifeline.</summary>
    static void Jogo()
    {
        var main = Objeto("MainGameObject");
        var quiz = main.AddComponent<QuizLogicScript>();
        var score = main.AddComponent<ScoreScript>();
        main.AddComponent<ButtonLogicScript>();
        var ajuda = main.AddComponent<Show_drawGroupScript>();
        var saltar = main.AddComponent<HelpNextQuestionScript>();
        var telefone = main.AddComponent<HelpTelefoneScript>();
        var controlo = main.AddComponent<ControlHelpScript>();
        Escape(main, 2);
        main.AddComponent<AudioSource>();

        quiz.QuizFile = new TextAsset { text = File.ReadAllText(ficheiroPerguntas) };
        quiz.Question = telefone.txtQuestion = Texto("Question");
        // One button per letter, btAnswerA to btAnswerD, with no listener yet; index 0 is A
        // through index 3 is D, and every array below keeps that order.
        var bt = "ABCD".Select(letra => Botao("btAnswer" + letra, null)).ToArray();
        // The Text sits on the button's own object, so GetComponent<Text> on a button returns its
        // answer text; the same four Text instances go to quiz, ajuda and each GameLogicScript.
        var texto = bt.Select(b => b.gameObject.AddComponent<Text>()).ToArray();
        ajuda.btA = bt[0]; ajuda.btB = bt[1]; ajuda.btC = bt[2]; ajuda.btD = bt[3];
        quiz.answerA = ajuda.btAtext = texto[0];
        quiz.answerB = ajuda.btBtext = texto[1];
        quiz.answerC = ajuda.btCtext = texto[2];
        quiz.answerD = ajuda.btDtext = texto[3];
        ajuda.correct = Imagem("btCorrect");
        for (var i = 0; i < 4; i++)
        {
            bt[i].gameObject.AddComponent<AudioSource>();
            // Each button gets its own GameLogicScript, and each of those scripts holds all four
            // buttons.
            var logica = bt[i].gameObject.AddComponent<GameLogicScript>();
            logica.Button = bt[i];
            logica.txtAnswerSelected = texto[i];
            logica.btA = bt[0]; logica.btB = bt[1]; logica.btC = bt[2]; logica.btD = bt[3];
            // The chained assignment starts each button's image on its btNormal sprite; Imagem
            // makes a new Sprite per call, so the four buttons get four distinct sprites that
            // share only the name.
            bt[i].GetComponent<Image>().sprite = logica.btNormal = Imagem("btNormal");
            logica.btTouch = Imagem("btTouch");
            // Unlike the other sprites, btCorrect is the single instance that ajuda.correct also
            // holds.
            logica.btCorrect = ajuda.correct;
            logica.btError = Imagem("btError");
            logica.SuspenseAnswer = Som("SuspenseAnswer");
            logica.Correct = Som("Correct");
            logica.Errado = Som("Errado");
            // The listener is the tapped button's own script, so a tap calls wait on the
            // GameLogicScript of that button.
            bt[i].onClick.AddListener(logica.wait);
        }

        score.txtScore = Texto("txtScore");
        score.bgNivel = Objeto("bgNivel");
        score.txtNivel = Texto("txtNivel", score.bgNivel);
        score.inicianteScore = 300;
        score.ConhecedorScore = 1000;
        score.PatriotaScore = 2000;
        score.SobaScore = 3000;
        score.NivelUp = Som("NivelUp");

        // Each lifeline button calls a method of the script that owns it; the panel's labels,
        // percentages and bars (maximum 100) are its children, so hiding the panel hides them all.
        ajuda.btProbabilidade = Botao("btProbabilidade", ajuda.FillOptions);
        var painel = ajuda.ShowProbabilidade = Objeto("ShowProbabilidade");
        ajuda.txtA = Texto("txtA", painel); ajuda.txtB = Texto("txtB", painel);
        ajuda.txtC = Texto("txtC", painel); ajuda.txtD = Texto("txtD", painel);
        ajuda.txtAper = Texto("txtAper", painel); ajuda.txtBper = Texto("txtBper", painel);
        ajuda.txtCper = Texto("txtCper", painel); ajuda.txtDper = Texto("txtDper", painel);
        ajuda.perGraficoA = Barra("perGraficoA", 100, painel); ajuda.perGraficoB = Barra("perGraficoB", 100, painel);
        ajuda.perGraficoC = Barra("perGraficoC", 100, painel); ajuda.perGraficoD = Barra("perGraficoD", 100, painel);
        Botao("CloseProbabilidade", ajuda.CloseProbabilidade, painel);
        // The same Button instance goes to ajuda and controlo, just as btTelefone below goes to
        // both telefone and controlo.btSMS.
        ajuda.btHalfChance = controlo.btHalfChance = Botao("btHalfChance", ajuda.Hide2Wrong);
        saltar.btNextQuestion = Botao("btNextQuestion", saltar.NextQuestion);
        telefone.btTelefone = controlo.btSMS = Botao("btTelefone", telefone.AjudaTelefone);
        telefone.MaskTelefone = Objeto("MaskTelefone");
        telefone.txtTelefone = Texto("txtTelefone", telefone.MaskTelefone);
        telefone.btEnviarMsg = Botao("btEnviarMsg", telefone.EnviarSMS, telefone.MaskTelefone);

        // Engine.Load sets loadedLevelName before calling the build method, so this check sees the
        // scene being built; GameCampanha gets neither the timer nor btTime.
        if (Application.loadedLevelName == "GameTime")
        {
            var timer = main.AddComponent<TimerScript>();
            timer.slTimer = Barra("slTimer", 10);
            // This is set after maxValue, because with the Slider's default maxValue of 1 the
            // clamp would have held it at 1.
            timer.slTimer.value = 10;
            var tempo = main.AddComponent<HelpTempo>();
            tempo.btTime = Botao("btTime", tempo.MoreTime);
        }
    }

    static void FimDeJogo()
    {
        var main = Objeto("MainGameObject");
        main.AddComponent<HighScoreScript>().txtScoreFinal = Texto("txtScoreFinal");
        Botoes(main.AddComponent<MenuLogicScript>(), "RepetirJogo", "MenuPrincipal");
        Escape(main, 5);
    }

    static void Definicoes()
    {
        var main = Objeto("MainGameObject");
        Botoes(main.AddComponent<MenuLogicScript>(), "Sobre", "Ajuda");
        Escape(main, 5);
        var som = main.AddComponent<SoundScript>();
        som.btSound = Botao("btSound", som.SoundConfig);
        som.imgSound = Imagem("imgSound");
        som.imgSoundOff = Imagem("imgSoundOff");
        var resposta = main.AddComponent<OpcaoShowResposta>();
        resposta.btShow = Botao("btShow", resposta.ShowConfig);
        resposta.imgShowOn = Imagem("imgShowOn");
        resposta.imgShowOff = Imagem("imgShowOff");
        var sms = main.AddComponent<OpcaoShowSMS>();
        sms.btSMS = Botao("btSMS", sms.ShowConfig);
        sms.imgSMSOn = Imagem("imgSMSOn");
        sms.imgSMSOff = Imagem("imgSMSOff");
        main.AddComponent<AudioSource>();
    }

    static void Sobre()
    {
        var main = Objeto("MainGameObject");
        Botoes(main.AddComponent<MenuLogicScript>(), "Creditos", "TermosUso", "Privacidade");
        Escape(main, 3);
    }

    /// <summary>Levels 1 and 2 get the confirm window, holding its yes and close buttons.</summary>
    static void Escape(GameObject main, int nivel)
    {
        var escape = main.AddComponent<EscapeScript>();
        escape.levelLoaded = nivel;
        // Levels above 2 only set levelLoaded; those scenes have no closeWindow and no CloseSim or
        // Close buttons.
        if (nivel > 2)
            return;
        escape.closeWindow = Objeto("closeWindow");
        Botao("CloseSim", escape.CloseSim, escape.closeWindow);
        Botao("Close", escape.Close, escape.closeWindow);
    }

    /// <summary>One button per menu method, named after it.</summary>
    static void Botoes(MenuLogicScript menu, params string[] metodos)
    {
        // CreateDelegate binds menu's instance method of that name as an Action; it throws
        // ArgumentException when no matching parameterless void method exists, which stops the
        // scene build.
        foreach (var metodo in metodos)
            Botao(metodo, (Action)Delegate.CreateDelegate(typeof(Action), menu, metodo));
    }

    /// <summary>
    /// The constructor appends the object to Engine.objects; pai only decides activeInHierarchy, so
    /// a hidden parent hides its children from Find and from messages.
    /// </summary>
    static GameObject Objeto(string nome, GameObject pai = null) => new GameObject(nome, pai);

    static Text Texto(string nome, GameObject pai = null) => Objeto(nome, pai).AddComponent<Text>();

    static Button Botao(string nome, Action clique, GameObject pai = null)
    {
        var botao = Objeto(nome, pai).AddComponent<Button>();
        // Every button gets an Image, whose sprite stays null unless the scene sets one, as it
        // does for the answer buttons.
        botao.gameObject.AddComponent<Image>();
        if (clique != null)
            botao.onClick.AddListener(clique);
        return botao;
    }

    static Slider Barra(string nome, float maximo, GameObject pai = null)
    {
        var barra = Objeto(nome, pai).AddComponent<Slider>();
        // maxValue is set before any value is assigned, so later values are clamped against
        // maximo.
        barra.maxValue = maximo;
        return barra;
    }

    /// <summary>
    /// These placeholders carry only a name, which is what Mostrar and the tests read back.
    /// </summary>
    static Sprite Imagem(string nome) => new Sprite { name = nome };

    static AudioClip Som(string nome) => new AudioClip { name = nome };
}
