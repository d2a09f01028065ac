/*
 * Stores two settings, "SoundOn" and "MusicOn", as the strings "True" or "False" in PlayerPrefs
 * and applies them every frame. Sound sets AudioListener.volume to 0 or 1, music plays or pauses
 * this object's AudioSource, and the matching On and Off icons are shown. Start normalizes the
 * saved values. The toggle methods only flip and save them, leaving Update to apply the effect.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject MusicOn;
    public GameObject MusicOff;
    void Start()
    {

        // Music always starts here; if the saved setting is "False", Update pauses it on the first
        // frame.
        GetComponent<AudioSource>().Play();
        

        // Any saved value other than "False", including a key never saved, is rewritten as "True",
        // so both settings default to on.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else { PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }
	// Update is called once per frame
	void Update () {
	    if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);
            // Volume changes only when it is exactly 0 or 1, so a value between them is left as it
            // is.
            if (AudioListener.volume==0)
            {
                AudioListener.volume = 1;
            }
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
            if (AudioListener.volume == 1)
            {
                AudioListener.volume = 0;
            }
        }
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            // Checking isPlaying first keeps Play from restarting the track on every frame.
            if (!GetComponent<AudioSource>().isPlaying)
            {

                GetComponent<AudioSource>().Play();
            }
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
            if (GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Pause();
            }
        }
    }
    /// <summary>
    /// Flips the saved sound setting and its icons; the volume changes on the next Update. A saved
    /// value other than "True" or "False" matches neither branch, which Start prevents by
    /// normalizing.
    /// </summary>
    public void SoundOnOff()
    {
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            SoundOn.gameObject.SetActive(false);
            SoundOff.gameObject.SetActive(true);
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            SoundOn.gameObject.SetActive(true);
            SoundOff.gameObject.SetActive(false);

            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Same flip for music; Update then pauses or resumes the AudioSource.
    /// </summary>
    public void MusicOnOff()
    {
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOn.gameObject.SetActive(false);
            MusicOff.gameObject.SetActive(true);
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
        }
        else if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOn.gameObject.SetActive(true);
            MusicOff.gameObject.SetActive(false);
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
        }
    }
}
