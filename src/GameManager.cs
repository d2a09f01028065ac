/*
 * Runs the in-level screen and its timers. Start stores the static instance, resets the flags,
 * turns on the level object chosen by MenuManager.currentlevel, and spawns a bonus rabbit at W1
 * every 45 seconds. Update copies Score's static values into the texts each frame. The button
 * handlers swap panels, set Time.timeScale to 0 for pause and end screens and back to 1, and call
 * AdsManager when the removeads preference is 0. GameOver either starts a one-second Invoke chain
 * counting down to gamegameover or calls gamegameover at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject Gamepanel;
    public GameObject GameOverPanel;
    public GameObject GameOverPanel1;
    public GameObject GameCompletePanel;
    public GameObject Pausepanel;
    public GameObject LoadingMenupanel;

    public GameObject MiniMap;
    public GameObject ScoreBar;
    public string Panel;
    public GameObject Player;
    public GameObject StatusPanel;

    public int TotalLion;
    public int Killed;
    public GameObject CFPP;
    public static int Currentwave =0;

    public AudioSource Audio;
    public AudioClip ButtonPress;
    public Text Waves;

    public Text ScoreText;
    public Text TimerText;
    /// <summary>
    /// Static fields outlive scene loads, which is why Start clears pausebool and nextbool again.
    /// </summary>
    public static bool nextbool;
    public bool completebool;

    public GameObject BonusPoint;
    public GameObject Bonustime;
    public AudioClip DeathSound;
    public GameObject BonusRabbit;
    public GameObject W1;
    public AudioClip BonusSound;

    public GameObject LevelsParent;
    public GameObject LevelsLevel;
    public static bool pausebool;
    void Start()
    {
        // Count is static, so it is zeroed on every scene load. With 0, GameOver's parity test
        // takes the even branch unless other code changes count first.
        count = 0;
        GameOverTimertext.text = 5.ToString();
        gameOverBool = false;
        completebool = false;
        pausebool = false;
        nextbool = false;
        instance = this;
        // Currentlevel counts from 1, so level 1 turns on child 0 of LevelsLevel.
        LevelsParent = LevelsLevel.transform.GetChild(MenuManager.currentlevel - 1).gameObject;
        LevelsParent.SetActive(true);
        
        GetComponent<AudioSource>().mute = false;
         // Time.timeScale is global and can arrive at 0 from an earlier pause or end screen.
         Time.timeScale = 1;
         BonusRabbit = (GameObject)Resources.Load("RABBIT-Bonus");
         // The first rabbit appears after 45 seconds, then one every 45 seconds. The timing is
         // scaled, so spawning halts while timeScale is 0.
         InvokeRepeating("Rabbit", 45, 45);
         if(PlayerPrefs.GetInt("removeads") == 0){
		AdsManager.Instance.NativeaSmalldestroy();
		print ("GameStart");
		AdsManager.Instance.Nativealargedestroy ();
		
         }
    }

    void Update()
    {
        Killed = Score.RabbitKilled;
        // The Waves text shows Score.RabbitKilled.
        Waves.text = "" + Killed.ToString();
        ScoreText.text = " " + Score.score.ToString();
        // Example: minutes 2 and seconds 7.6 round to 8 and are padded to "2:08".
        TimerText.text = "" + Score.minutes + ":"+Mathf.RoundToInt(Score.seconds).ToString("00");
    }
	
	void Rabbit(){
	Instantiate(BonusRabbit,W1.transform.position,W1.transform.rotation);
	}

    public void Pause()
    {
        pausebool = true;
        Pausepanel.SetActive(true);
        Gamepanel.SetActive(false);
        CFPP.SetActive(false);
        StatusPanel.SetActive(true);
	if(PlayerPrefs.GetInt("removeads") == 0){
        AdsManager.Instance.nativeaddLarge();
		AdsManager.Instance.nativeaddsmall();
		AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
       

        print("pause button pressed");
	}
        // A timeScale of 0 also freezes Invoke, InvokeRepeating and WaitForSeconds until Resume or
        // StartB sets it back to 1.
        Time.timeScale = 0;
    }

    public void Restart()
    {
	if(PlayerPrefs.GetInt("removeads") == 0){
		AdsManager.Instance.NativeaSmalldestroy();
		AdsManager.Instance.Nativealargedestroy ();
       

        print("pause button pressed");
	}
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Undoes the panels, audio mute and timeScale that GameOver and gamegameover changed, so play
    /// continues in the same scene.
    /// </summary>
    public void StartB()
    {
         if(PlayerPrefs.GetInt("removeads") == 0){
		AdsManager.Instance.NativeaSmalldestroy();
		AdsManager.Instance.Nativealargedestroy ();
      

        print("pause button pressed");
	}
        GetComponent<AudioSource>().mute = false;
        Gamepanel.SetActive(true);
        GameOverPanel.SetActive(false);
        GameOverPanel1.SetActive(false);
        Player.gameObject.SetActive(true);
        CFPP.gameObject.SetActive(true);
        ScoreBar.SetActive(true);
        MiniMap.SetActive(true);
        print("GamePnael");
        Time.timeScale = 1;
        Audio.PlayOneShot(ButtonPress,0.7f);
    }

    public void Resume()
    {
        pausebool = false;
        GetComponent<AudioSource>().mute = false;
        Gamepanel.SetActive(true);
        Pausepanel.SetActive(false);
        StatusPanel.SetActive(false);
        CFPP.gameObject.SetActive(true);
    if(PlayerPrefs.GetInt("removeads") == 0){
		AdsManager.Instance.NativeaSmalldestroy();
		AdsManager.Instance.Nativealargedestroy ();
       

        print("resume button pressed");
	}
        Time.timeScale = 1;
    }
    public void Home()
    {
        LoadingMenupanel.SetActive(true);
        Pausepanel.SetActive(false);
        StatusPanel.SetActive(false);
        CFPP.SetActive(false);
        Player.SetActive(false);
        MiniMap.SetActive(false);
        print("Loading");
    if(PlayerPrefs.GetInt("removeads") == 0){
        AdsManager.Instance.ShowInterstitial();
		}
	
     // The 2-second delay keeps the loading panel and any interstitial up before the menu scene is
     // loaded.
     Invoke("LoadMenu", 2f);
    }

    public void LoadMenu()
    {
        Application.LoadLevel("Menu");
    }
    public void Next()
    {
        nextbool = true;
        LoadingMenupanel.SetActive(true);
		GetComponent<AudioSource>().mute = true;
        CFPP.SetActive(false);
        Player.SetActive(false);
        StatusPanel.SetActive(false);
        MiniMap.SetActive(false);
        print("Loading");
    if(PlayerPrefs.GetInt("removeads") == 0){
        AdsManager.Instance.ShowInterstitial();
		}
        Invoke("LoadMenu", 3f);
    }
    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.weltario.sniperhunting.jungleanimals");
    }
    /// <summary>
    /// Shows the final fail panel only when RewardScript.reward is false and completebool is true.
    /// Otherwise it clears reward and shows nothing. GameComplete sets reward to true and
    /// completebool to false, so the next call only consumes that flag.
    /// </summary>
    public void gamegameover()
    {
        print("helloo");
        if (RewardScript.reward == false && completebool == true)
        {
        GameOverPanel.SetActive(true);
        GameOverPanel1.SetActive(false);
        StatusPanel.SetActive(true);
        CFPP.SetActive(false);
	if(PlayerPrefs.GetInt("removeads") == 0){
        AdsManager.Instance.nativeaddLarge();
		AdsManager.Instance.nativeaddsmall();
		AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
        
	}
        completebool = false;
        Time.timeScale = 0;
        }
        else
        {
           RewardScript.reward = false;
            print("reward true h ");
        }
    }
    public void GameComplete()
    {
        GetComponent<AudioSource>().mute = true;
        Gamepanel.gameObject.SetActive(false);
        GameOverPanel.gameObject.SetActive(false);
        GameOverPanel1.gameObject.SetActive(false);
        GameCompletePanel.gameObject.SetActive(true);
        Pausepanel.gameObject.SetActive(false);
        LoadingMenupanel.gameObject.SetActive(false);
        Player.gameObject.SetActive(false);
        StatusPanel.gameObject.SetActive(true);
        CFPP.gameObject.SetActive(false);
        ScoreBar.gameObject.SetActive(false);
        Time.timeScale = 0;
        // Marks a reward so that a later gamegameover call is absorbed instead of showing the fail
        // panel.
        RewardScript.reward = true;
        completebool = false;
        print("Completepanel");
    }
    public static int count;
    public static GameManager instance;
    public Text GameOverTimertext;
    public bool gameOverBool;
    public void GameOver()
    {
         // Odd count shows GameOverPanel1 and counts down: "5" at 1 s, "4" at 2 s and so on down
         // to "0" at 6 s, with gamegameover at 7 s, all in scaled time. Even count hides the play
         // UI and calls gamegameover at once.
         if(count % 2 != 0)
        {
	    GetComponent<AudioSource>().mute = true;
        GameOverPanel1.gameObject.SetActive(true);
        Gamepanel.SetActive(false);
        ScoreBar.SetActive(false);
        CFPP.SetActive(false);
        print("Gameover");
		Invoke("Gameovertimer5",1f);
        }
        else{
			GetComponent<AudioSource>().mute = true;
			Gamepanel.SetActive(false);
			ScoreBar.SetActive(false);
			CFPP.SetActive(false);
			print("2 bari cmplete");
			
			gamegameover();
			
        }
    }
	
	/// <summary>
	/// After 0.5 s it shows BonusPoint and plays the bonus sound. After another 1 s it adds 5 to
	/// Score.score and hides BonusPoint.
	/// </summary>
	IEnumerator Bonus(){
		yield return new WaitForSeconds (0.5f);
		BonusPoint.gameObject.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(BonusSound,0.7f);
		yield return new WaitForSeconds (1);
		Score.score += 5;
		BonusPoint.gameObject.SetActive(false);
	}
	/// <summary>
	/// BonusRabbit starts this by name. Two seconds later in scaled time, it adds 10 to
	/// Score.instance.timer.
	/// </summary>
	IEnumerator BonusTime(){
		yield return new WaitForSeconds (0.5f);
		Bonustime.gameObject.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(BonusSound,0.7f);
		yield return new WaitForSeconds (1.5f);
		Score.instance.timer += 10f;
		Bonustime.gameObject.SetActive(false);
	}


    /// <summary>
    /// Each step in the chain writes one digit and schedules the next step 1 second later with
    /// Invoke.
    /// </summary>
    public void Gameovertimer5()
    {
        GameOverTimertext.text = 5.ToString();
        Invoke("Gameovertimer4",1f);
    }
	
    public void Gameovertimer4()
    {
        GameOverTimertext.text = 4.ToString();
        Invoke("Gameovertimer3",1f);
    }
	
	
    public void Gameovertimer3()
    {
        GameOverTimertext.text =3.ToString();
        Invoke("Gameovertimer2",1f);
    }
	
	
    public void Gameovertimer2()
    {
        GameOverTimertext.text = 2.ToString();
        Invoke("Gameovertimer1", 1f);
    }
	
	
    public void Gameovertimer1()
    {
        GameOverTimertext.text = 1.ToString();
        Invoke("Gameovertimer0", 1f);
    }

    public void Gameovertimer0()
    {
        // Setting completebool here lets gamegameover, run 1 second later, show the fail panel as
        // long as RewardScript.reward is still false.
        completebool = true;
        GameOverTimertext.text = 0.ToString();
        if(completebool)
        {
            Invoke("gamegameover",1f);
            print("gameover ni cahl ra ");
        }        
    }
}
