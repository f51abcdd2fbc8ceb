/*
 * Runs the question deck from the XML text in QuizFile. CountQuestions sets maxPerguntas and the
 * countdown TheEnd from the number of question elements. Each ReadXml then draws an unused index,
 * and ExecuteGame fills the question and the four shuffled answers. When TheEnd reaches zero, the
 * next ReadXml loads the "GameOver" scene. Start runs CountQuestions first; without it TheEnd
 * would be 0 and the game would end at once.
 */
using System;
using System.Collections;
using System.Linq;
using System.Xml;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class QuizLogicScript : MonoBehaviour
{
    public ScoreScript scriptScoreScript;

    public Text answerA;

    public Text answerB;

    public Text answerC;

    public Text answerD;

    public Text Question;

    public string sQuestion = string.Empty;

    public string sDescription = string.Empty;

    public string sAnswerA = string.Empty;

    public string sAnswerB = string.Empty;

    public string sAnswerC = string.Empty;

    public string sAnswerD = string.Empty;

    public string sCorrecto = string.Empty;

    public TextAsset QuizFile;

    public object RandomNum;

    public ArrayList ArrQuestionsMade = new ArrayList();

    public string[] ArrAleatorio = new string[4];

    public XmlDocument xmlDoc;

    public int TheEnd;

    public int maxPerguntas;

    public virtual void Start()
    {
        CountQuestions();
        ReadXml();
        Debug.Log(TheEnd);
    }

    public virtual void ReadXml()
    {
        xmlDoc = new XmlDocument();
        // The document is parsed again for every question; a null XmlResolver stops external
        // resources from being fetched.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(QuizFile.text);
        if (TheEnd > 0)
        {
            // The integer Range excludes its upper bound, so indices run from 0 to maxPerguntas -
            // 1; drawing repeats until the index is not in ArrQuestionsMade.
            RandomNum = Mathf.Round(UnityEngine.Random.Range(0, maxPerguntas));
            while (ArrQuestionsMade.Contains(RandomNum))
                RandomNum = Mathf.Round(UnityEngine.Random.Range(0, maxPerguntas));
            ExecuteGame();
            ArrQuestionsMade.Add(RandomNum);
            // With 3 questions, TheEnd is 2 after Start and 0 after two more questions; the next
            // call loads GameOver.
            TheEnd--;
            Debug.Log(TheEnd);
        }
        else
        {
            Application.LoadLevel("GameOver");
        }
    }

    public virtual void ExecuteGame()
    {
        // Each tag list is read at the same index, so the XML must keep questions, answers and
        // correct entries in matching order.
        sQuestion = xmlDoc.GetElementsByTagName("question")[RuntimeServices.UnboxInt32(RandomNum)].InnerText;
        sAnswerA = xmlDoc.GetElementsByTagName("answerA")[RuntimeServices.UnboxInt32(RandomNum)].InnerText;
        sAnswerB = xmlDoc.GetElementsByTagName("answerB")[RuntimeServices.UnboxInt32(RandomNum)].InnerText;
        sAnswerC = xmlDoc.GetElementsByTagName("answerC")[RuntimeServices.UnboxInt32(RandomNum)].InnerText;
        sAnswerD = xmlDoc.GetElementsByTagName("answerD")[RuntimeServices.UnboxInt32(RandomNum)].InnerText;
        sCorrecto = xmlDoc.GetElementsByTagName("correct")[RuntimeServices.UnboxInt32(RandomNum)].InnerText;
        Question.text = sQuestion;
        // Only the displayed order is shuffled; sCorrecto keeps the text that GameLogicScript
        // compares against the tapped label.
        ArrAleatorio = new[] { sAnswerA, sAnswerB, sAnswerC, sAnswerD };
        RandomizeArray(ArrAleatorio);
        answerA.text = ArrAleatorio[0];
        answerB.text = ArrAleatorio[1];
        answerC.text = ArrAleatorio[2];
        answerD.text = ArrAleatorio[3];
    }

    /// <summary>
    /// Shuffles in place: each position from the end swaps with a random index at or below it. For
    /// length 4, i runs 3, 2, 1 with j drawn from 0 to i.
    /// </summary>
    public static void RandomizeArray(object[] arr)
    {
        for (var i = arr.Length - 1; i > 0; i--)
        {
            var j = UnityEngine.Random.Range(0, i + 1);
            var temp = arr[i];
            arr[i] = arr[j];
            arr[j] = temp;
        }
    }

    public virtual void CountQuestions()
    {
        var xmlDocument = new XmlDocument();
        xmlDocument.XmlResolver = null;
        xmlDocument.LoadXml(QuizFile.text);
        maxPerguntas = xmlDocument.GetElementsByTagName("question").Count;
        TheEnd = maxPerguntas;
    }

    public virtual void Main()
    {
    }
}
