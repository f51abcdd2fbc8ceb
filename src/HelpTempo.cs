/*
 * Gives the timed mode extra time once by raising the slider of the TimerScript found on
 * "MainGameObject".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HelpTempo : MonoBehaviour
{
    public TimerScript scriptTimerScript;

    public bool TimeOn;

    public Button btTime;

    public HelpTempo()
    {
        TimeOn = true;
    }

    public virtual void Start()
    {
        scriptTimerScript = (TimerScript)GameObject.Find("MainGameObject").GetComponent(typeof(TimerScript));
    }

    public virtual void Update()
    {
    }

    public virtual void MoreTime()
    {
        if (TimeOn)
        {
            // Disabling the button prevents further taps on this help.
            btTime.interactable = false;
            // Above 5 the slider is set to 10; at 5 or below it gains 5. For example, 7 becomes 10
            // and 3 becomes 8.
            if (!(scriptTimerScript.slTimer.value <= 5))
                scriptTimerScript.slTimer.value = 10;
            else
                scriptTimerScript.slTimer.value = scriptTimerScript.slTimer.value + 5;
        }
    }

    public virtual void Main()
    {
    }
}
