/*
 * Keeps the quiz score, shows it as "N Pts" and saves it under LastScoreLocal for the GameOver
 * scene. In the GameCampanha scene each scoring call also checks for a level-up. Nivel marks a
 * level whose threshold the score equals. One second later ShowNivel adds a bonus through
 * NivelScore and shows the level banner for three seconds. The four bool flags record which levels
 * were reached and pick the bonus size.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
	public int score;
	public Text txtScore; //!! text showing player score !!

    public Text txtNivel;
    public bool Iniciante;
    public bool Conhecedor;
    public bool Patriota;
    public bool Soba;
	public AudioClip NivelUp;
    public string NivelPlayer;
    public GameObject bgNivel;

    public int inicianteScore;
    public int ConhecedorScore;
    public int PatriotaScore;
    public int SobaScore;


    void Start ()
	{
		txtScore.text = "0 Pts";
        bgNivel.SetActive (false);


	}


	public void ScorePlus ()
	{
		score = score + 100;

		txtScore.text = score.ToString () + " Pts";

		PlayerPrefs.SetInt ("LastScoreLocal", score);

        if (Application.loadedLevelName == "GameCampanha") { 


		    // StartCoroutine runs Nivel up to its first wait at once, so when a threshold was just
		    // hit NivelPlayer already holds the new name on the next line; otherwise the text
		    // repeats the last level reached.
		    StartCoroutine (Nivel ());

		    txtNivel.text = "Subiu de nível: " + NivelPlayer;

           }

    }

	public void GameOver()
	{

		PlayerPrefs.SetInt ("LastScoreLocal", score);

		Application.LoadLevel ("GameOver"); //!!! load final scores scene!!!
	}

    /// <summary>
    /// Thresholds are matched by equality while the score moves by 100 plus bonuses, so a level
    /// counts only if the score lands on it; with inicianteScore 500 the fifth call gives 500, sets
    /// Iniciante and later adds 200, making 700.
    /// </summary>
    IEnumerator Nivel() {


        if (score == inicianteScore && Iniciante == false)
        {
            {
                NivelPlayer = "Iniciante";
                PlayerPrefs.SetString("nivelplayer", NivelPlayer);

                Iniciante = true;
                yield return new WaitForSeconds(1);

                StartCoroutine(ShowNivel());
            }
            yield break;
        }
        else if (score == ConhecedorScore && Conhecedor == false)
        {
            {
                NivelPlayer = "Conhecedor";
                PlayerPrefs.SetString("NivelPlayer", NivelPlayer);
                Conhecedor = true;

                yield return new WaitForSeconds(1);

                StartCoroutine(ShowNivel());
            }
            yield break;
        }
        else if (score == PatriotaScore && Patriota == false)
        {
            {
                NivelPlayer = "Patriota";
                PlayerPrefs.SetString("NivelPlayer", NivelPlayer);

                Patriota = true;

                yield return new WaitForSeconds(1);

                StartCoroutine(ShowNivel());
            }
            yield break;
        }
        else if (score == SobaScore && Soba == false)
        {
            {
                NivelPlayer = "Soba";
                PlayerPrefs.SetString("NivelPlayer", NivelPlayer);
                Soba = true;

                yield return new WaitForSeconds(1);

                StartCoroutine(ShowNivel());
            }

            yield break;
        }
    }

    /// <summary>
    /// The bonus grows with levels reached in order: Iniciante alone gives 200, with Conhecedor
    /// 300, with Patriota 400, all four 500; any other set of flags adds nothing.
    /// </summary>
    public void NivelScore()
    {

        if (Iniciante == true && Conhecedor == false && Patriota == false && Soba == false)
        {
            score = score + 200;
            txtScore.text = score.ToString() + " Pts";
        }
        else if (Iniciante == true && Conhecedor == true && Patriota == false && Soba == false)
        {
            score = score + 300;
            txtScore.text = score.ToString() + " Pts";
        }
        else if (Iniciante == true && Conhecedor == true && Patriota == true && Soba == false)
        {

            score = score + 400;
            txtScore.text = score.ToString() + " Pts";
        }
        else if (Iniciante == true && Conhecedor == true && Patriota == true && Soba == true)
        {

            score = score + 500;
            txtScore.text = score.ToString() + " Pts";
        }
    }

    IEnumerator ShowNivel()
    {




        // A Sound value of 1 means on; the clip plays through an AudioSource on this same
        // GameObject.
        int Sound = PlayerPrefs.GetInt("Sound");
        if ( Sound == 1)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(NivelUp);
        }
        NivelScore();
        bgNivel.SetActive (true);
        yield return new WaitForSeconds(3);
        bgNivel.SetActive (false);

    }
}
