/*
 * Drives the main menu by storing one screen name in Panel and, every frame, switching on that
 * name to activate the matching panel, hide the others and set Time.timeScale. Button handlers
 * mostly just change Panel. Some do it through a delayed Invoke, which first shows the loading
 * screen for a few seconds. Level buttons store the chosen level in the static currentlevel and
 * load that animal's scene by build index. When the saved "removeads" value is 0, handlers and
 * some panel cases also call AdsManager to show or clear ads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Each Update case that changes panels sets all eleven of these panel objects, so every one of
    /// them needs a reference.
    /// </summary>
    public GameObject MenuPanel;
    public GameObject EscapePanel;
    public GameObject SceneSelectionPanel;
    public GameObject Gunselection;
    public GameObject Loadingpanel;
    public GameObject Settingpanel;
    public GameObject RabbitPannel;
    public GameObject DeerPannel;
    public GameObject LionPannel;
    public GameObject BoarPannel;
    public GameObject CowPannel;
    /// <summary>
    /// Parents whose children are one animal's level buttons in order; Start makes child i
    /// interactable for each i from 0 up to that animal's saved level value.
    /// </summary>
    public GameObject Rabbitlevel;
    public GameObject Deerlevel;
    public GameObject Lionlevel;
    public GameObject Boarlevel;
    public GameObject Cowlevel;
    /// <summary>
    /// Name of the screen Update should show. It is compared against fixed case strings, so a name
    /// spelled any other way matches no case and leaves the panels as they are.
    /// </summary>
    public string Panel;
    /// <summary>
    /// Static, so the chosen level still holds after a scene load; it starts at 1 and is set by the
    /// levelselection methods.
    /// </summary>
    public static int currentlevel = 1;
    /// <summary>
    /// Set by Escape so the EscapePanel case shows its ad on only the first frame it runs; that
    /// case clears the flag straight after.
    /// </summary>
    public bool escapead;
    /// <summary>
    /// Reset to false in Start; the matching levelselection method sets one to true just before
    /// starting its scene load.
    /// </summary>
    public bool Rabbitbool;
    public bool Lionbool;
    public bool Deerbool;
    public bool Boarbool;
    public bool Cowbool;
    /// <summary>
    /// Points at the menu object that ran Start most recently.
    /// </summary>
    public static MenuManager instance;
    void Start()
    {
        instance = this;
        // When GameManager.nextbool is set, the menu opens directly on scene selection, and
        // clearing the flag makes the next visit open on the main menu instead.
        if(GameManager.nextbool)
        {

            Panel = "SceneSelectionPanel";
            GameManager.nextbool = false;
        }
        else
        {
            Panel = "MenuPanel";
            // PlayerPrefs.GetInt returns 0 for a key that was never saved, so the native ads load
            // unless "removeads" was stored as nonzero.
            if (PlayerPrefs.GetInt("removeads")==0)
            {
                AdsManager.Instance.nativeaddLarge();
                AdsManager.Instance.nativeaddsmall();
            }
        }
        Lionbool = false;
        Deerbool = false;
        Boarbool = false;
        Rabbitbool = false;
        Cowbool = false;

        // Unlock level buttons. A saved value of 2 enables children 0, 1 and 2. With no saved
        // value the loop still runs once, so the first button is enabled.
        for (int i=0;i<= PlayerPrefs.GetInt("Rabbitlevel"); i++)
        {
            Rabbitlevel.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        for (int i = 0; i <= PlayerPrefs.GetInt("Deerlevel"); i++)
        {
            Deerlevel.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        for (int i = 0; i <= PlayerPrefs.GetInt("Lionlevel"); i++)
        {
            Lionlevel.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        for (int i = 0; i <= PlayerPrefs.GetInt("Boarlevel"); i++)
        {
            Boarlevel.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        for (int i = 0; i <= PlayerPrefs.GetInt("Cowlevel"); i++)
        {
            Cowlevel.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }


    }


    void Update()
    {
        

        // Runs every frame, so each case re-applies its panel state continuously; any call inside
        // a case repeats every frame unless a flag or condition limits it.
        switch(Panel)
        {
            case "MenuPanel":
                {
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(true);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "EscapePanel":
                {
                    // Because this case runs every frame, escapead limits the ad to one showing
                    // per Escape call.
                    if (PlayerPrefs.GetInt("removeads") == 0) { 
                        if(escapead)
                        { 
                        print("BackPresssed");
                        AdsManager.Instance.ShowApplovinStartapp();
                        escapead = false;
                        }
                    }
                    // A timeScale of 0 pauses scaled time while the quit prompt is open; choosing
                    // No switches to MenuPanel, which sets it back to 1.
                    Time.timeScale = 0;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(true);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "SceneSelectionPanel":
                {
                    // Scene selection runs at normal time, which the Invoke delays from Play and
                    // the animal buttons depend on.
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(true);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);

                    // These destroy calls repeat on every frame this panel stays shown while
                    // "removeads" is 0.
                    if (PlayerPrefs.GetInt("removeads") == 0)
                    {
                        AdsManager.Instance.Nativealargedestroy();
                        AdsManager.Instance.NativeaSmalldestroy();

                    }

                }
                break;
            case "RabbitPannel":
                { 
                    // Each animal panel case below shows only its own level panel and keeps time
                    // running.
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(true);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "DeerPannel":
                {
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(true);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "LionPannel":
                {
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(true);
                    CowPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "BoarPannel":
                {
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(true);
                }
                break;
            case "CowPannel":
                {
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    CowPannel.gameObject.SetActive(true);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "Loadingpanel":
                {
                    // Loading keeps timeScale at 1, so the Invoke delays started by Play and the
                    // animal buttons, which count scaled time, run out as expected.
                    Time.timeScale = 1;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(true);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(false);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "Settingpanel":
                {
                    // Settings pause scaled time too; leaving through a case that sets timeScale
                    // to 1 resumes it.
                    Time.timeScale = 0;
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(true);
                    Gunselection.gameObject.SetActive(false);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                }
                break;
            case "Gunselection":
                {
                    // Coming from the main menu or loading screen, the gun screen is shown without
                    // changing timeScale or showing an ad.
                    if (MenuPanel.activeSelf || Loadingpanel.activeSelf)
                    {
                    MenuPanel.gameObject.SetActive(false);
                    EscapePanel.gameObject.SetActive(false);
                    SceneSelectionPanel.gameObject.SetActive(false);
                    Loadingpanel.gameObject.SetActive(false);
                    Settingpanel.gameObject.SetActive(false);
                    Gunselection.gameObject.SetActive(true);
                    CowPannel.gameObject.SetActive(false);
                    LionPannel.gameObject.SetActive(false);
                    RabbitPannel.gameObject.SetActive(false);
                    DeerPannel.gameObject.SetActive(false);
                    BoarPannel.gameObject.SetActive(false);
                    }
                    else if (CowPannel.activeSelf || LionPannel.activeSelf || DeerPannel.activeSelf || BoarPannel.activeSelf || RabbitPannel.activeSelf)
                    {
                        // Coming from an animal level panel, time is paused and one ad may show.
                        // Once Gunselection is active, neither condition holds on later frames, so
                        // nothing changes and the ad does not repeat.
                        Time.timeScale = 0;
                        MenuPanel.gameObject.SetActive(false);
                        EscapePanel.gameObject.SetActive(false);
                        SceneSelectionPanel.gameObject.SetActive(false);
                        Loadingpanel.gameObject.SetActive(false);
                        Settingpanel.gameObject.SetActive(false);
                        Gunselection.gameObject.SetActive(true);
                        CowPannel.gameObject.SetActive(false);
                        LionPannel.gameObject.SetActive(false);
                        RabbitPannel.gameObject.SetActive(false);
                        DeerPannel.gameObject.SetActive(false);
                        BoarPannel.gameObject.SetActive(false);
                        if (PlayerPrefs.GetInt("removeads") == 0)
                        {
                            
                            print("BackPresssed");
                            AdsManager.Instance.ShowApplovinStartapp();
                        }
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Shows the loading screen, then after 4 seconds of scaled time calls Gunslection to open the
    /// gun screen; interstitial and native ads are requested when ads are on.
    /// </summary>
    public void Play()
    {
        if (PlayerPrefs.GetInt("removeads") == 0)
        { 
        AdsManager.Instance.ShowInterstitial();
        AdsManager.Instance.nativeaddLarge();
        AdsManager.Instance.nativeaddsmall();

        }
        Panel = "Loadingpanel";
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        // Invoke finds the method by this string at run time, so the text must match the method
        // name exactly.
        Invoke("Gunslection", 4);
    }
    /// <summary>
    /// Target of the delayed call in Play; it moves Update to the gun screen.
    /// </summary>
    public void Gunslection()
    {
        Panel = "Gunselection";
    }
    public void Setting()
    {
        // The settings case pauses time while this screen is open.
        Panel = "Settingpanel";
    }
    public void Rate()
    {
        // Opens a Google Play page through Application.OpenURL.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniperhunting.jungleanimals");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Games&hl=en");
    }
    public void Escape()
    {
        // Arms the one-time ad before switching to the quit prompt.
        escapead = true;
        Panel = "EscapePanel";
    }
    public void Yes()
    {
        
        // Application.Quit closes the player build; it does nothing in the editor.
        Application.Quit();
    }
    public void No()
    {
        
        // Back to the main menu, which also sets timeScale back to 1.
        Panel = "MenuPanel";
    }
    public void GunSelection()
    {
        // Moves Update to the scene selection screen, whose case also destroys the native ads when
        // they are on.
        Panel = "SceneSelectionPanel";
    }
    /// <summary>
    /// Shows the loading screen and, 3 seconds later, Rabbit1 opens the rabbit level panel. Deer,
    /// Lion, Boar and Cow follow the same steps with their own panels.
    /// </summary>
    public void Rabbit()
    {
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Panel = "Loadingpanel";
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Invoke("Rabbit1", 3);
    }
    public void Rabbit1()
    {
        // Invoked by name from Rabbit, so renaming it breaks that delayed call.
        Panel = "RabbitPannel";
       
    }
    public void Deer()
    {
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Panel = "Loadingpanel";
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Invoke("Deer1", 3);
    }
    public void Deer1()
    {
        // Invoked by name from Deer after its 3-second delay.
        Panel = "DeerPannel";
        
    }
    public void Lion()
    {
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Panel = "Loadingpanel";
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Invoke("Lion1", 3);
    }
    public void Lion1()
    {
        // Invoked by name from Lion after its 3-second delay.
        Panel = "LionPannel";
       
    }
    public void Boar()
    {
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Panel = "Loadingpanel";
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Invoke("Boar1", 3);
    }
    public void Boar1()
    {
        // Invoked by name from Boar after its 3-second delay.
        Panel = "BoarPannel";
       
    }
    public void Cow()
    {
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Panel = "Loadingpanel";
        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.nativeaddLarge();
            AdsManager.Instance.nativeaddsmall();
        }
        Invoke("Cow1", 3);
    }
    public void Cow1()
    {
        // Invoked by name from Cow after its 3-second delay.
        Panel = "CowPannel";
        
    }
  

    public void levelselectionRabbit(int level)
    {
        // The level number comes from the button; storing it in the static field keeps it through
        // the scene load below.
        currentlevel = level;

        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        Panel = "Loadingpanel";
        Rabbitbool = true;
        // The coroutine is started by its name string, so the string must match loadLevelRabbit
        // exactly.
        StartCoroutine("loadLevelRabbit");
        print(currentlevel);

    }
    public IEnumerator loadLevelRabbit()
    {
        // Loads build index 2 at once. The deer, lion, boar and cow paths load indices 3, 4, 5 and
        // 6, so the Build Settings order has to match this mapping.
        Application.LoadLevel(2);
        yield return new WaitForSeconds(5);
        
    }
    //Deer
    public void levelselectionDeer(int level)
    {
        // Same steps as the rabbit path, with the deer flag and loadLevelDeer.
        currentlevel = level;

        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        Panel = "Loadingpanel";
        Deerbool = true;
        StartCoroutine("loadLevelDeer");
        print(currentlevel);

    }
    public IEnumerator loadLevelDeer()
    {
        // Deer levels use build index 3.
        Application.LoadLevel(3);
        yield return new WaitForSeconds(5);
        
    }
    //End
    //Lion
    public void levelselectionLion(int level)
    {
        // Same steps as the rabbit path, with the lion flag and loadLevelLion.
        currentlevel = level;

        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        Panel = "Loadingpanel";
        Lionbool = true;
        StartCoroutine("loadLevelLion");
        print(currentlevel);

    }
    public IEnumerator loadLevelLion()
    {
        // Lion levels use build index 4.
        Application.LoadLevel(4);
        yield return new WaitForSeconds(5);
        
    }
    //End
    //Boar
    public void levelselectionBoar(int level)
    {
        // Same steps as the rabbit path, with the boar flag and loadLevelBoar.
        currentlevel = level;

        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        Panel = "Loadingpanel";
        Boarbool = true;
        StartCoroutine("loadLevelBoar");
        print(currentlevel);

    }
    public IEnumerator loadLevelBoar()
    {
        // Boar levels use build index 5.
        Application.LoadLevel(5);
        yield return new WaitForSeconds(5);
        
    }
    //End
    //Cow
    public void levelselectionCow(int level)
    {
        // Same steps as the rabbit path, with the cow flag and loadLevelCow.
        currentlevel = level;

        if (PlayerPrefs.GetInt("removeads") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
        Panel = "Loadingpanel";
        Cowbool = true;
        StartCoroutine("loadLevelCow");
        print(currentlevel);

    }
    public IEnumerator loadLevelCow()
    {
        // Cow levels use build index 6.
        Application.LoadLevel(6);
        yield return new WaitForSeconds(5);
        
    }
    //End
}
