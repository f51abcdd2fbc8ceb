/*
 * Handles the Escape key and a pause window, with behaviour chosen by levelLoaded, which is set in
 * the inspector. For values 1 and 2, Escape toggles the window through Close, freezing or resuming
 * time, and CloseSim then quits or returns to the main menu. For values 3 to 5, Escape loads a
 * fixed scene directly.
 */
using System;
using UnityEngine;

[Serializable]
public class EscapeScript : MonoBehaviour
{
    public int levelLoaded;

    public GameObject closeWindow;

    public bool closedShowed;

    public virtual void Start()
    {
        // The window starts hidden only in the two scenes that use it.
        if (levelLoaded == 1 || levelLoaded == 2)
            closeWindow.SetActive(false);
    }

    public virtual void Close()
    {
        if (!closedShowed)
        {
            closeWindow.SetActive(true);
            closedShowed = true;
            // A zero timeScale halts time-scaled updates and WaitForSeconds coroutines until Close
            // runs again.
            Time.timeScale = 0;
        }
        else if (closedShowed)
        {
            closeWindow.SetActive(false);
            closedShowed = false;
            Time.timeScale = 1;
        }
    }

    public virtual void CloseSim()
    {
        if (levelLoaded == 1)
        {
            Time.timeScale = 1;

            Application.Quit();
        }
        else if (levelLoaded == 2)
        {
            Application.LoadLevel("MenuPrincipal");
            // timeScale carries over between scenes, so it is reset here or the menu would open
            // frozen.
            Time.timeScale = 1;
        }
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && levelLoaded == 1)
        {
            Close();
        }

        if (Input.GetKeyDown(KeyCode.Escape) && levelLoaded == 2)
        {
            Close();
        }

        if (Input.GetKeyDown(KeyCode.Escape) && levelLoaded == 3)
        {
            Application.LoadLevel("Definicoes");
        }

        if (Input.GetKeyDown(KeyCode.Escape) && levelLoaded == 4)
        {
            Application.LoadLevel("Sobre");
        }

        if (Input.GetKeyDown(KeyCode.Escape) && levelLoaded == 5)
        {
            Application.LoadLevel("MenuPrincipal");
        }
    }

    public virtual void Main()
    {
    }
}
