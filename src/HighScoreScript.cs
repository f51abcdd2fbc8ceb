/*
 * Displays the last game's score, read from the "LastScoreLocal" preference, in a Portuguese
 * sentence when the scene starts.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HighScoreScript : MonoBehaviour
{
    public int scoreFinal;

    public Text txtScoreFinal;

    public virtual void Start()
    {
        ShowScore();
    }

    public virtual void ShowScore()
    {
        // GetInt returns 0 when no score was saved, so the text then shows 0 points.
        scoreFinal = PlayerPrefs.GetInt("LastScoreLocal");
        txtScoreFinal.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Fizeste ", scoreFinal.ToString()), " Pontos");
    }

    public virtual void Main()
    {
    }
}
