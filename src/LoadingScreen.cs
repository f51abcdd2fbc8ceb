/*
 * Shows a progress screen while a scene loads asynchronously. LoadLevel takes the scene name that
 * MenuLogicScript stored in levelToLoad and runs DisplayLoadingScreen, which polls the load once
 * per frame and updates the bar and the percentage text.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LoadingScreen : MonoBehaviour
{
    public MenuLogicScript scriptMenuLogic;

    public int loadedProgress;

    public GameObject background;

    public Text progressText;

    public Slider progressBar;

    public virtual void Start()
    {
        background.SetActive(false);
        scriptMenuLogic = (MenuLogicScript)GameObject.Find("MainGameObject").GetComponent(typeof(MenuLogicScript));
    }

    public virtual void LoadLevel()
    {
        StartCoroutine(DisplayLoadingScreen(scriptMenuLogic.levelToLoad));
    }

    public virtual IEnumerator DisplayLoadingScreen(string level)
    {
        background.SetActive(true);
        progressBar.value = loadedProgress;
        var async = Application.LoadLevelAsync(level);
        // When loading finishes, the new scene replaces this one, including this screen.
        while (!async.isDone)
        {
            // Progress from 0 to 1 is truncated to an integer from 0 to 10 for the slider and
            // shown times ten as a percentage; 0.47 becomes 4, displayed as "40%".
            loadedProgress = (int)(async.progress * 10f);
            Debug.Log(RuntimeServices.op_Addition("Progress: ", loadedProgress));
            progressBar.value = loadedProgress;
            progressText.text = RuntimeServices.op_Addition(loadedProgress * 10, "%");
            yield return null;
        }
    }

    public virtual void Main()
    {
    }
}
