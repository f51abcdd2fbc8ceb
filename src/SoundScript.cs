/*
 * Keeps the sound on/off setting in the PlayerPrefs key Sound and mirrors it on a toggle button's
 * sprite. Awake caches the AudioSources present at that moment. Inicio applies the stored value.
 * SoundConfig flips it and plays or stops each cached source.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundScript : MonoBehaviour {


    public Button btSound;
    public Sprite imgSound;
    public Sprite imgSoundOff;

    private AudioSource[] allAudioSources;
    public object Sound;


    void Start () {
        Inicio();
	}

    void Awake()
    {
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
    }

   public void Inicio()
    {

        // PlayerPrefs returns 0 for a missing key, so a first run shows the off sprite and stores
        // 0.
        Sound = PlayerPrefs.GetInt("Sound");

        if (object.Equals(Sound, 1) || Sound == null)
        {

           btSound.GetComponent<Image>().sprite = imgSound;
            PlayerPrefs.SetInt("Sound", 1);
            

        }
        else if (object.Equals(Sound, 0))
        {
            btSound.GetComponent<Image>().sprite = imgSoundOff;
            PlayerPrefs.SetInt("Sound", 0);
            
        }
    }

    public void SoundConfig()
    {

        Sound = PlayerPrefs.GetInt("Sound");

        // Values other than 0 or 1 leave the sprite, the setting and the sources unchanged.
        if (object.Equals(Sound, 0))
        {

            btSound.GetComponent<Image>().sprite = imgSound;


            PlayerPrefs.SetInt("Sound", 1);
            Inicio();
            foreach (AudioSource audio in allAudioSources)
            {
                audio.Play();
            }
        }
        else if (object.Equals(Sound, 1))
        {
            btSound.GetComponent<Image>().sprite = imgSoundOff;
            PlayerPrefs.SetInt("Sound", 0);
            Inicio();
            foreach (AudioSource audio in allAudioSources)
            {
                audio.Stop();
            }
        }
    }
}
