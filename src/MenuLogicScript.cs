/*
 * Menu button handlers that mostly switch scenes by name. The two game modes instead set
 * levelToLoad and a "tipogame" label, then go through LoadingScreen, which reads levelToLoad back
 * from this component. That screen is looked up only in the "SelectGame" scene, so JogarCampanha
 * and JogarRelogio depend on being called there. RepetirJogo replays whichever game scene
 * GameLogicScript last saved under "tipodejogo".
 */
using System;
using UnityEngine;

[Serializable]
public class MenuLogicScript : MonoBehaviour
{
    public LoadingScreen scriptLoadingScreen;

    public string loadedLevel;

    public string levelToLoad;

    public virtual void Start()
    {
        loadedLevel = Application.loadedLevelName;
        if (loadedLevel == "SelectGame")
            scriptLoadingScreen = (LoadingScreen)GameObject.Find("LoadingScreen").GetComponent(typeof(LoadingScreen));
    }

    public virtual void NovoJogo()
    {
        Application.LoadLevel("SelectGame");
    }

    public virtual void JogarCampanha()
    {
        // levelToLoad must be set before LoadLevel, since LoadingScreen reads it when it starts
        // loading.
        levelToLoad = "GameCampanha";
        PlayerPrefs.SetString("tipogame", "Campanha");
        scriptLoadingScreen.LoadLevel();
    }

    public virtual void JogarRelogio()
    {
        levelToLoad = "GameTime";
        PlayerPrefs.SetString("tipogame", "Contra-Relógio");
        scriptLoadingScreen.LoadLevel();
    }

    public virtual void Definicoes()
    {
        Application.LoadLevel("Definicoes");
    }

    public virtual void Sobre()
    {
        Application.LoadLevel("Sobre");
    }

    /// <summary>
    /// Opens the terms-of-use page in the system browser.
    /// </summary>
    public virtual void TermosUso()
    {
        Application.OpenURL("https://www.ixnoza.com/termos-de-uso.html");
    }

    public virtual void Privacidade()
    {
        Application.OpenURL("https://www.ixnoza.com/declaracao-de-privacidade.html");
    }

    public virtual void Creditos()
    {
        Application.LoadLevel("Creditos");
    }

    public virtual void Ajuda()
    {
        Application.LoadLevel("Ajuda");
    }

    public virtual void MenuPrincipal()
    {
        Application.LoadLevel("MenuPrincipal");
    }

    public virtual void Enciclopedia()
    {
        Application.LoadLevel("Enciclopedia");
    }

    public virtual void RepetirJogo()
    {
        Application.LoadLevel(PlayerPrefs.GetString("tipodejogo"));
    }

    public virtual void Main()
    {
    }
}
