/*
 * Runs the help options for the current question, each keyed on which answer button's text equals
 * the correct answer read from QuizLogicScript on MainGameObject. SelectCorrect marks the correct
 * button when the Show setting is 1. FillOptions copies the four answers into a poll panel and
 * fills its percentages and bars through AutomaticShow and CalculatePercentagem. Hide2Wrong hides
 * two wrong answers. The poll and half-chance buttons turn non-interactable after use.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class Show_drawGroupScript : MonoBehaviour
{

	public QuizLogicScript scriptQuizLogicScript;

	public Button btA;
	public Button btB;
	public Button btC;
	public Button btD;

	public Sprite correct;

	public string sCorrecto = string.Empty;

	public Text btAtext; //!!! button text!!!
	public Text btBtext;
	public Text btCtext;
	public Text btDtext;

	public Text txtA;
	public Text txtB;
	public Text txtC;
	public Text txtD;

	public Text txtAper;
	public Text txtBper;
	public Text txtCper;
	public Text txtDper;

	public int perA;
	public int perB;
	public int perC;
	public int perD;

	public Slider perGraficoA;
	public Slider perGraficoB;
	public Slider perGraficoC;
	public Slider perGraficoD;

    /// <summary>
    /// Index 0 holds the total of 100 and indices 1 to 4 hold the shares, with index 1 the largest;
    /// each CalculatePercentagem call rewrites indices 1 to 4.
    /// </summary>
    public List<int> PerGrupo = new List<int>();

    public object Show;
    public GameObject ShowProbabilidade;
    public Button btProbabilidade;

    public Button btHalfChance;


    void Start (){
		
		scriptQuizLogicScript = (QuizLogicScript)GameObject.Find ("MainGameObject").GetComponent (typeof(QuizLogicScript));


        string levelName = Application.loadedLevelName;

        // The poll panel starts hidden in the GameCampanha and GameTime scenes; in other scenes it
        // keeps its state from the scene.
        switch (levelName)
        {
            case "GameCampanha":

                ShowProbabilidade.SetActive(false);
                break;

            case "GameTime":

                ShowProbabilidade.SetActive(false);
                break;
        }
        
	}


    public void SelectCorrect(){

       
        Show = PlayerPrefs.GetInt("Show");

        // Show holds a boxed int, so this is true only when the stored value is 1.
        if (object.Equals(Show, 1))
        {
            sCorrecto = scriptQuizLogicScript.sCorrecto;

            // The four checks are independent, so every button whose text matches gets the sprite.
            if (btAtext.text == sCorrecto)
            {
                btA.GetComponent<Image>().sprite = correct;
                
            }
            //!!!correct answer=option B text!!!
            if (btBtext.text == sCorrecto)
            {
                btB.GetComponent<Image>().sprite = correct;
                
            }
            //!!!correct answer=option C text!!!
            if (btCtext.text == sCorrecto)
            {
                btC.GetComponent<Image>().sprite = correct;
                
            }
            //!!!correct answer=option D text!!!
            if (btDtext.text == sCorrecto)
            {
                btD.GetComponent<Image>().sprite = correct;
                
            }

        }

    }


    /// <summary>
    /// The matching button gets PerGrupo[1], the biggest share, and the other three shares go to
    /// the wrong buttons in a fixed order per case; if no text matches, labels and sliders keep
    /// their earlier values.
    /// </summary>
    public void AutomaticShow()
    {

        sCorrecto = scriptQuizLogicScript.sCorrecto;

        CalculatePercentagem();



        if (btAtext.text == sCorrecto)
        {
          

            txtAper.text = PerGrupo[1] + "%";

			txtBper.text = PerGrupo[3] + "%";

            txtCper.text = PerGrupo [4] + "%";

            txtDper.text = PerGrupo[2] + "%";

            perGraficoA.value = PerGrupo[1];

            perGraficoB.value = PerGrupo[3];
            
            perGraficoC.value = PerGrupo[4];

            perGraficoD.value = PerGrupo[2];

        }
        //!!!correct answer=option B text!!!
        if (btBtext.text == sCorrecto)
        {
            txtAper.text = PerGrupo[4] + "%";

            txtBper.text = PerGrupo[1] + "%";

            txtCper.text = PerGrupo[2] + "%";

            txtDper.text = PerGrupo[3] + "%";

            perGraficoA.value = PerGrupo[4];

            perGraficoB.value = PerGrupo[1];

            perGraficoC.value = PerGrupo[2];

            perGraficoD.value = PerGrupo[3];

        }
        //!!!correct answer=option C text!!!
        if (btCtext.text == sCorrecto)
        {
            txtAper.text =  PerGrupo[3] + "%";
            
            txtBper.text = PerGrupo[4] + "%";
            
            txtCper.text =  PerGrupo[1] + "%";
            
            txtDper.text =  PerGrupo[2] + "%";

            perGraficoA.value = PerGrupo[3];

            perGraficoB.value = PerGrupo[4];

            perGraficoC.value = PerGrupo[1];

            perGraficoD.value = PerGrupo[2];
        }
        //!!!correct answer=option D text!!!
        if (btDtext.text == sCorrecto)
        {
            txtAper.text =  PerGrupo[4] + "%";
            
            txtBper.text =  PerGrupo[2] + "%";
            
            txtCper.text =  PerGrupo[3] + "%";
            
            txtDper.text =  PerGrupo[1] + "%";

            perGraficoA.value = PerGrupo[4];

            perGraficoB.value = PerGrupo[2];

            perGraficoC.value = PerGrupo[3];

            perGraficoD.value = PerGrupo[1];
        }
    }
			
	/// <summary>
	/// The labels and percentages are read from the answer buttons, so those must already hold the
	/// current question's text.
	/// </summary>
	public void FillOptions (){
		
		txtA.text = "A: " + btAtext.text;
		
		txtB.text = "B: " + btBtext.text;
		
		txtC.text = "C: " + btCtext.text;

		txtD.text = "D: " + btDtext.text;

        

        AutomaticShow();

        ShowProbabilidade.SetActive(true);

        // Together with the panel being shown, this keeps the poll to one use until something
        // re-enables the button.
        btProbabilidade.interactable = false;

    }

    public void CalculatePercentagem()
    {

        PerGrupo.Add(100);
        PerGrupo.Add(0);
        PerGrupo.Add(0);
        PerGrupo.Add(0);
        PerGrupo.Add(0);

        // The int overload excludes its upper bound, so the top share is 49 to 54.
        int RandomPerGroup = Random.Range(49,55 );

        int perItem1 = RandomPerGroup;

        PerGrupo[1] = perItem1;

        // With 50: index 1 gets 50, the rest of 50 gives 50*50/100 = 25 for index 2, 25*50/150 = 8
        // after integer division for index 3, and 100-(50+25+8) = 17 for index 4, so the shares
        // always add to 100.
        int sobraItem1 = PerGrupo[0] - perItem1;

        int perItem2 = sobraItem1 * RandomPerGroup / 100;

        PerGrupo[2] = perItem2;

        int sobraItem2 = perItem2 * RandomPerGroup/ 150;

        int perItem3 = sobraItem2;

        PerGrupo[3] = sobraItem2;

        int perItem4 = 100 - (perItem1 + perItem2 + perItem3);

        PerGrupo[4] = perItem4;
    }

    public void CloseProbabilidade()
    {

        ShowProbabilidade.SetActive(false);

    }

	/// <summary>
	/// Leaves the correct answer and one fixed wrong one visible: A keeps D, B keeps C, C keeps A,
	/// D keeps C.
	/// </summary>
	public void Hide2Wrong (){

        sCorrecto = scriptQuizLogicScript.sCorrecto;

        if (btAtext.text == sCorrecto)
        {
            btA.gameObject.SetActive(true);
            btB.gameObject.SetActive(false);
            btC.gameObject.SetActive(false);
            btD.gameObject.SetActive(true);
        }
        //!!!correct answer=option B text!!!
        if (btBtext.text == sCorrecto)
        {
            btB.gameObject.SetActive(true);
            btA.gameObject.SetActive(false);
            btC.gameObject.SetActive(true);
            btD.gameObject.SetActive(false);
        }
        //!!!correct answer=option C text!!!
        if (btCtext.text == sCorrecto)
        {
            btC.gameObject.SetActive(true);
            btB.gameObject.SetActive(false);
            btA.gameObject.SetActive(true);
            btD.gameObject.SetActive(false);
        }
        //!!!correct answer=option D text!!!
        if (btDtext.text == sCorrecto)
        {
            btD.gameObject.SetActive(true);
            btC.gameObject.SetActive(true);
            btB.gameObject.SetActive(false);
            btA.gameObject.SetActive(false);
        }

        btHalfChance.interactable = false;

    }

}
