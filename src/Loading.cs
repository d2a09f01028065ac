/*
 * A timed progress bar that is not tied to real loading. Each frame adds 2 to currentAmmount and
 * shows it as a percentage and a bar fill. Starting from 0, it reaches 100 after 50 frames and
 * then loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Loading : MonoBehaviour {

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
        if (currentAmmount < 100)
        {
            currentAmmount += 2f;
            // Casting to int drops the fraction before the percent sign.
            TextIndicator.GetComponent<Text>().text = ((int)currentAmmount).ToString() + "%";
            Loadingtext.gameObject.SetActive(true);
            OpeningText.gameObject.SetActive(false);
        }
        else
        {
            Application.LoadLevel("Menu");
            Loadingtext.gameObject.SetActive(false);
            OpeningText.gameObject.SetActive(true);
        }
        // Dividing by 100 maps the 0 to 100 amount onto the 0 to 1 range of fillAmount.
        LoadingBar.GetComponent<Image>().fillAmount = currentAmmount/100f;
    }

}
