/*
 * Provides a one-use skip: the first NextQuestion call asks the GameLogicScript on "btAnswerA" for
 * a new question, then disables its button and clears nextQuestionOn, so later calls do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HelpNextQuestionScript : MonoBehaviour
{
    public bool nextQuestionOn;

    public GameLogicScript scriptGameLogic;

    public Button btNextQuestion;

    public HelpNextQuestionScript()
    {
        // The skip starts available for each new instance of this component.
        nextQuestionOn = true;
    }

    public virtual void Start()
    {
        scriptGameLogic = (GameLogicScript)GameObject.Find("btAnswerA").GetComponent(typeof(GameLogicScript));
    }

    public virtual void NextQuestion()
    {
        if (nextQuestionOn)
        {
            scriptGameLogic.NextQuestionHelp();
            btNextQuestion.interactable = false;
            nextQuestionOn = false;
        }
    }

    public virtual void Main()
    {
    }
}
