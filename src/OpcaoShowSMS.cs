/*
 * The same on/off toggle pattern for the "SMS" preference, which ControlHelpScript reads to choose
 * between its SMS and half-chance buttons. Inicio shows the saved state, and ShowConfig flips
 * between 0 and 1, saves and repaints.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class OpcaoShowSMS : MonoBehaviour
{
    public Button btSMS;

    public Sprite imgSMSOn;

    public Sprite imgSMSOff;

    public object SMS;

    public virtual void Start()
    {
        Inicio();
    }

    public virtual void Inicio()
    {
        // A missing key yields 0, giving the off sprite.
        SMS = PlayerPrefs.GetInt("SMS");
        if (RuntimeServices.EqualityOperator(SMS, 1))
            ((Image)btSMS.GetComponent(typeof(Image))).sprite = imgSMSOn;
        else if (RuntimeServices.EqualityOperator(SMS, 0) || RuntimeServices.EqualityOperator(SMS, null))
            ((Image)btSMS.GetComponent(typeof(Image))).sprite = imgSMSOff;
    }

    public virtual void ShowConfig()
    {
        SMS = PlayerPrefs.GetInt("SMS");
        // Only 0 and 1 toggle; any other stored value leaves both the preference and the sprite
        // unchanged.
        if (RuntimeServices.EqualityOperator(SMS, 0))
        {
            ((Image)btSMS.GetComponent(typeof(Image))).sprite = imgSMSOn;
            PlayerPrefs.SetInt("SMS", 1);
            Inicio();
        }
        else if (RuntimeServices.EqualityOperator(SMS, 1))
        {
            ((Image)btSMS.GetComponent(typeof(Image))).sprite = imgSMSOff;
            PlayerPrefs.SetInt("SMS", 0);
            Inicio();
        }
    }

    public virtual void Main()
    {
    }
}
