/*
 * Shows or hides the three game-mode buttons: in the scene with build index 1, Start hides them
 * until ShowUI turns them back on, and other scenes leave them as set.
 */
using UnityEngine;

public class SelectGame : MonoBehaviour {

    public GameObject btCampanha;
    public GameObject btMaratona;
    public GameObject btRelogio;

    public int levelLoaded;

	void Start () {

        levelLoaded = Application.loadedLevel;

        HideUI();

    }

    public void HideUI()
    {
        if (levelLoaded == 1)
        {
            btCampanha.SetActive(false);
            btMaratona.SetActive(false);
            btRelogio.SetActive(false);
        }
    }

    public void ShowUI()
    {

        btCampanha.SetActive(true);
        btMaratona.SetActive(true);
        btRelogio.SetActive(true);

    }


}
