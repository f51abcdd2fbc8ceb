/*
 * Judges a tap on the answer button in Button, whose label is read from txtAnswerSelected; the
 * quiz, score, touched-flag and highlight components are looked up on "MainGameObject". wait
 * starts two coroutines side by side: BlinkButton flashes the button for three seconds while
 * SelectAnswer holds the same three seconds before revealing the result. A correct answer adds
 * score and, after NextQuestion's pause, loads a new question; a wrong one highlights the right
 * answer and ends the game.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameLogicScript : MonoBehaviour
{
    public QuizLogicScript scriptQuizLogicScript;

    public ScoreScript scriptScoreScript;

    public ButtonLogicScript scriptButtonLogic;

    public TimerScript scriptTimerScript;

    public Show_drawGroupScript scriptSelectCorrectScript;

    public string answerSelected = string.Empty;

    public string sCorrecto = string.Empty;

    public Sprite btNormal;

    public Sprite btTouch;

    public Sprite btCorrect;

    public Sprite btError;

    public Text txtAnswerSelected;

    public AudioClip SuspenseAnswer;

    public AudioClip Correct;

    public AudioClip Errado;

    public Button Button;

    public Button btA;

    public Button btB;

    public Button btC;

    public Button btD;

    public virtual void Start()
    {
        scriptQuizLogicScript = (QuizLogicScript)GameObject.Find("MainGameObject").GetComponent(typeof(QuizLogicScript));
        scriptScoreScript = (ScoreScript)GameObject.Find("MainGameObject").GetComponent(typeof(ScoreScript));
        scriptButtonLogic = (ButtonLogicScript)GameObject.Find("MainGameObject").GetComponent(typeof(ButtonLogicScript));
        scriptSelectCorrectScript = (Show_drawGroupScript)GameObject.Find("MainGameObject").GetComponent(typeof(Show_drawGroupScript));
        // Saving the scene name lets MenuLogicScript.RepetirJogo reload the same mode later.
        PlayerPrefs.SetString("tipodejogo", Application.loadedLevelName);
        // Only the timed mode has a TimerScript, so scriptTimerScript stays null elsewhere and
        // each use of it is guarded by the same scene check.
        if (Application.loadedLevelName == "GameTime")
            scriptTimerScript = (TimerScript)GameObject.Find("MainGameObject").GetComponent(typeof(TimerScript));
    }

    /// <summary>
    /// Plays the suspense clip three times and alternates sprites in half-second steps; the six
    /// waits add up to three seconds, matching SelectAnswer's wait, and it ends on the normal
    /// sprite.
    /// </summary>
    public virtual IEnumerator BlinkButton()
    {
        var Sound = PlayerPrefs.GetInt("Sound");
        if (Sound == 1)
            GetComponent<AudioSource>().PlayOneShot(SuspenseAnswer);
        yield return new WaitForSeconds(0.5f);
        ((Image)Button.GetComponent(typeof(Image))).sprite = btNormal;
        yield return new WaitForSeconds(0.5f);
        ((Image)Button.GetComponent(typeof(Image))).sprite = btTouch;
        // The sound preference is read again before each clip, so a change takes effect mid-blink.
        Sound = PlayerPrefs.GetInt("Sound");
        if (Sound == 1)
            GetComponent<AudioSource>().PlayOneShot(SuspenseAnswer);
        yield return new WaitForSeconds(0.5f);
        ((Image)Button.GetComponent(typeof(Image))).sprite = btNormal;
        yield return new WaitForSeconds(0.5f);
        ((Image)Button.GetComponent(typeof(Image))).sprite = btTouch;
        Sound = PlayerPrefs.GetInt("Sound");
        if (Sound == 1)
            GetComponent<AudioSource>().PlayOneShot(SuspenseAnswer);
        yield return new WaitForSeconds(0.5f);
        ((Image)Button.GetComponent(typeof(Image))).sprite = btNormal;
    }

    public virtual void wait()
    {
        // touched lives on the shared ButtonLogicScript, so once any button starts judging, taps
        // on the others are ignored.
        if (!scriptButtonLogic.touched)
        {
            StartCoroutine(BlinkButton());
            StopCoroutine(BlinkButton());
            StartCoroutine(SelectAnswer());
            StopCoroutine(SelectAnswer());
        }
    }

    public virtual IEnumerator SelectAnswer()
    {
        if (!scriptButtonLogic.touched)
        {
            // Setting the flag before the first yield closes the window for a second tap during
            // the three-second wait.
            scriptButtonLogic.touched = true;
            answerSelected = txtAnswerSelected.text;
            // The correct text is copied now, so the later comparison uses the question that was
            // on screen when tapped.
            sCorrecto = scriptQuizLogicScript.sCorrecto;
            ((Image)Button.GetComponent(typeof(Image))).sprite = btTouch;
            yield return new WaitForSeconds(3f);
            int Sound;
            // Answers are compared by text rather than position because QuizLogicScript shuffles
            // the options; whichever button shows text equal to sCorrecto wins.
            if (answerSelected == sCorrecto)
            {
                ((Image)Button.GetComponent(typeof(Image))).sprite = btCorrect;
                Sound = PlayerPrefs.GetInt("Sound");
                if (Sound == 1)
                    GetComponent<AudioSource>().PlayOneShot(Correct);
                scriptScoreScript.ScorePlus();
                // touched stays true; NextQuestion clears it after its two-second pause, so no
                // answer lands while the correct result is displayed.
                StartCoroutine(NextQuestion());
            }
            else
            {
                ((Image)Button.GetComponent(typeof(Image))).sprite = btError;
                scriptSelectCorrectScript.SelectCorrect();
                Sound = PlayerPrefs.GetInt("Sound");
                if (Sound == 1)
                    GetComponent<AudioSource>().PlayOneShot(Errado);
                yield return new WaitForSeconds(1f);
                // touched is left true, so no other answer can be picked before GameOver takes
                // over.
                scriptScoreScript.GameOver();
            }
        }
    }

    /// <summary>
    /// After two seconds, reopens input, loads a new question, resets this button's sprite and
    /// shows all four buttons again.
    /// </summary>
    public virtual IEnumerator NextQuestion()
    {
        yield return new WaitForSeconds(2f);
        scriptButtonLogic.touched = false;
        // When no questions remain, ReadXml loads the GameOver scene instead.
        scriptQuizLogicScript.ReadXml();
        ((Image)Button.GetComponent(typeof(Image))).sprite = btNormal;
        BackNormal();
        if (Application.loadedLevelName == "GameTime")
            scriptTimerScript.slTimer.value = 10;
    }

    /// <summary>
    /// Skips to a new question at once for the help button; unlike NextQuestion it does not wait,
    /// clear touched or reset the timer.
    /// </summary>
    public virtual void NextQuestionHelp()
    {
        scriptQuizLogicScript.ReadXml();
        ((Image)Button.GetComponent(typeof(Image))).sprite = btNormal;
        BackNormal();
    }

    /// <summary>
    /// Reactivates all four answer buttons, including any hidden during the previous question.
    /// </summary>
    public virtual void BackNormal()
    {
        btA.gameObject.SetActive(true);
        btB.gameObject.SetActive(true);
        btC.gameObject.SetActive(true);
        btD.gameObject.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
