/*
 * Counts down a slider: Main schedules Timer every 0.1 s after 1 s, and each tick lowers the
 * slider by 0.1 unless ButtonLogicScript reports a touch.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {


	public ButtonLogicScript scriptButtonLogic;

	public Slider slTimer;
	public float time;

    public ScoreScript scriptScoreScript;


    void Start () {

        scriptScoreScript = (ScoreScript)GameObject.Find("MainGameObject").GetComponent(typeof(ScoreScript));

        scriptButtonLogic= (ButtonLogicScript)GameObject.Find ("MainGameObject").GetComponent (typeof(ButtonLogicScript));
	}

	void Update (){

	}


	void Timer(){
		
		if (scriptButtonLogic.touched == false){
			
			slTimer.value = slTimer.value - 0.1f;
			
		}
		
		time = slTimer.value;

		// Slider clamps to its minimum, so with a minimum of 0 the value lands on exactly 0.
		if (time == 0) {


            scriptScoreScript.GameOver ();
        }
	}

	void Main(){

		InvokeRepeating ("Timer", 1, 0.1f);

	}
}
