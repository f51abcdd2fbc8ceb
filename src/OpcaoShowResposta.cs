/*
 * Settings toggle for the "Show" preference. Inicio paints the button on or off from the saved
 * value, and ShowConfig flips the value between 0 and 1, saves it and repaints. The value is held
 * boxed in an object field and compared with RuntimeServices.EqualityOperator.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class OpcaoShowResposta : MonoBehaviour
{
    public Button btShow;

    public Sprite imgShowOn;

    public Sprite imgShowOff;

    public object Show;

    public virtual void Start()
    {
        Inicio();
    }

    public virtual void Inicio()
    {
        Show = PlayerPrefs.GetInt("Show");
        // An unsaved key reads as 0, so the off sprite is the default.
        if (RuntimeServices.EqualityOperator(Show, 1))
            ((Image)btShow.GetComponent(typeof(Image))).sprite = imgShowOn;
        else if (RuntimeServices.EqualityOperator(Show, 0) || RuntimeServices.EqualityOperator(Show, null))
            ((Image)btShow.GetComponent(typeof(Image))).sprite = imgShowOff;
    }

    public virtual void ShowConfig()
    {
        Show = PlayerPrefs.GetInt("Show");
        // Values other than 0 and 1 match neither branch, so the toggle then does nothing.
        if (RuntimeServices.EqualityOperator(Show, 0))
        {
            ((Image)btShow.GetComponent(typeof(Image))).sprite = imgShowOn;
            PlayerPrefs.SetInt("Show", 1);
            // Inicio rereads the value just saved and paints the same sprite set above.
            Inicio();
        }
        else if (RuntimeServices.EqualityOperator(Show, 1))
        {
            ((Image)btShow.GetComponent(typeof(Image))).sprite = imgShowOff;
            PlayerPrefs.SetInt("Show", 0);
            Inicio();
        }
    }

    public virtual void Main()
    {
    }
}
