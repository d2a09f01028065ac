/*
 * A frame-driven progress bar that adds 0.9 per frame, so it takes about 112 frames to pass 100.
 * It sets timeScale to 1 every frame. At 100 it only swaps the loading text for the opening text
 * and loads no scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadingScene : MonoBehaviour {

    public Transform LoadingBar;
    public Transform TextIndicator;
    public Transform Loadingtext;
    public Transform OpeningText;

    public GameObject Center;

    [SerializeField]
    private float currentAmmount;

    void Start()
    {

    }

    void Update()
    {
        Time.timeScale = 1;

        if (currentAmmount < 100)
        {
            currentAmmount += 0.9f;
            // The int cast truncates, so after one frame 0.9 shows "0%" and after two frames 1.8
            // shows "1%".
            TextIndicator.GetComponent<Text>().text = ((int)currentAmmount).ToString() + "%";
            Loadingtext.gameObject.SetActive(true);
            OpeningText.gameObject.SetActive(false);
        }
        else
        {
            Loadingtext.gameObject.SetActive(false);
            OpeningText.gameObject.SetActive(true);
        }
        LoadingBar.GetComponent<Image>().fillAmount = currentAmmount/100f;
    }

}
