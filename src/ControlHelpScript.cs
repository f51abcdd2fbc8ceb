/*
 * Shows one of two help buttons, chosen by the saved "SMS" preference when the scene starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ControlHelpScript : MonoBehaviour
{
    public Button btSMS;

    public Button btHalfChance;

    public int helpOption;

    public virtual void Start()
    {
        ShowOption();
    }

    public virtual void ShowOption()
    {
        // GetInt returns 0 when the key was never saved, so a fresh install gets the half-chance
        // button.
        helpOption = PlayerPrefs.GetInt("SMS");
        if (helpOption == 0)
        {
            btSMS.gameObject.SetActive(false);
            btHalfChance.gameObject.SetActive(true);
        }
        else
        {
            btSMS.gameObject.SetActive(true);
            btHalfChance.gameObject.SetActive(false);
        }
    }

    public virtual void Main()
    {
    }
}
