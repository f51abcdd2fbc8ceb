/*
 * Counts plays toward a rate-the-app popup and keeps the player's answer in PlayerPrefs. Start
 * loads the answer flag through TesteNoThanks before ActiveRateUs checks it. The popup's buttons
 * call RateUs, AskLater or NoThanks.
 */
using UnityEngine;



public class RateUsScript : MonoBehaviour

{

	public int numBeforeAsking;
	/// <summary>
	/// 2 lets the popup appear. 1, stored by RateUs or NoThanks, stops it for good. AskLater leaves
	/// it at 2.
	/// </summary>
	public int ActiveorNot = 2;
	public string urlRate = string.Empty;
	public int numBetweenAsk = 10;

	public GameObject maskRateUs;

	// Use this for initialization
	void Start () {

        maskRateUs.SetActive(false);
        TesteNoThanks();
        ActiveRateUs();
        Debug.Log(ActiveorNot);


	}

	public void ActiveRateUs(){

		// Define o numero de partidas até aparecer o pop-up
		numBeforeAsking = PlayerPrefs.GetInt("rateUs");

		if (numBeforeAsking == null || numBeforeAsking == 0) {

			numBeforeAsking = numBetweenAsk;
			PlayerPrefs.SetInt("rateUs", numBeforeAsking);
		}
		

		// With numBetweenAsk 10, a stored 0 becomes 10 and then 9, so the tenth call saves 0 and
		// shows the popup, and the next call starts over.
		numBeforeAsking -= 1;
		PlayerPrefs.SetInt ("rateUs", numBeforeAsking);

		if (numBeforeAsking <= 0 && ActiveorNot == 2) {


			maskRateUs.SetActive (true);
		}

	}


	public void RateUs(){


		ActiveorNot = 1;
		PlayerPrefs.SetInt("activeRateUs", ActiveorNot);

		maskRateUs.SetActive (false);
		

		Application.OpenURL (urlRate);

	}

	public void AskLater(){


		maskRateUs.SetActive (false);
	}


	public void TesteNoThanks(){

		ActiveorNot = PlayerPrefs.GetInt("activeRateUs");

		if (ActiveorNot == null || ActiveorNot == 0) {

			ActiveorNot = 2;
			PlayerPrefs.SetInt("activeRateUs", ActiveorNot);
		}
	}

	public void NoThanks(){


		ActiveorNot = 1;
		PlayerPrefs.SetInt("activeRateUs", ActiveorNot);

		maskRateUs.SetActive (false);
	}
}
