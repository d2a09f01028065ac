/*
 * A gun shop in the menu. Each frame, Update reads the Buy1 and Buy2 preference strings: when one
 * is "1", it hides that gun's buy button and lock and shows its select button. It also shows the
 * coinsimran total. Buy1 and Buy2 take 300 or 600 from coinsimran and set their flag, or show
 * NotEnoughTexture when coins are short. G1 to G3 store the choice in GunNo and move MenuManager
 * to the scene selection panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class Inventroy : MonoBehaviour {

	/// <summary>
	/// GunNo is static, so the chosen gun number stays set after the menu scene is left.
	/// </summary>
	public static int GunNo;

	public GameObject SelectG1;
	public GameObject SelectG2;
	public GameObject SelectG3;

	public GameObject BuyG2;
	public GameObject BuyG3;

	public GameObject NotEnoughTexture;

	public GameObject Lock1;
	public GameObject Lock2;

	public Text TotalScore;

	void Start () {
		NotEnoughTexture.gameObject.SetActive(false);
		}
	void Update () {
		// GetString gives an empty string for a missing key, so gun 2 starts locked until Buy1
		// stores "1".
		if (PlayerPrefs.GetString("Buy1") == "1") {
			BuyG2.gameObject.SetActive(false);
			Lock1.gameObject.SetActive(false);

			SelectG2.gameObject.SetActive(true);
		} else {
			BuyG2.gameObject.SetActive(true);
			Lock1.gameObject.SetActive(true);

			SelectG2.gameObject.SetActive(false);
		}

		if (PlayerPrefs.GetString("Buy2") == "1") {
			BuyG3.gameObject.SetActive(false);
			Lock2.gameObject.SetActive(false);

			SelectG3.gameObject.SetActive(true);
		} else {
			BuyG3.gameObject.SetActive(true);
			Lock2.gameObject.SetActive(true);

			SelectG3.gameObject.SetActive(false);
		}

		// GetInt gives 0 for a missing key, so a new player sees 0.
		TotalScore.text = "TotalSore: " + PlayerPrefs.GetInt ("coinsimran").ToString ();
		}

	public void Buy1(){
		
		// Example: with 350 coins the player is left with 50 and Buy1 is set. With 299 coins only
		// the message appears, and coins and flags stay unchanged.
		if (PlayerPrefs.GetInt("coinsimran") >= 300) {
			PlayerPrefs.SetInt ("coinsimran", PlayerPrefs.GetInt ("coinsimran") - 300);
			print ("unlock ho gai gun");
			PlayerPrefs.SetString ("Buy1", "1");
		} else {
			NotEnoughTexture.gameObject.SetActive (true);
		}

		}

	public void Buy2(){
		
		if (PlayerPrefs.GetInt("coinsimran") >= 600) {
			PlayerPrefs.SetInt ("coinsimran", PlayerPrefs.GetInt ("coinsimran") - 600);
			PlayerPrefs.SetString ("Buy2", "1");
		} else {
			NotEnoughTexture.gameObject.SetActive (true);
		}

		}

	public void G1(){
		GunNo = 1;
		GameObject.Find ("MenuManager").GetComponent<MenuManager> ().Panel = "SceneSelectionPanel";
	}

	public void G2(){
		GunNo = 2;
		GameObject.Find ("MenuManager").GetComponent<MenuManager> ().Panel = "SceneSelectionPanel";
	}

	public void G3(){
		GunNo = 3;
		GameObject.Find ("MenuManager").GetComponent<MenuManager> ().Panel = "SceneSelectionPanel";
	}
	/// <summary>
	/// Closes the not-enough-coins message opened by Buy1 or Buy2.
	/// </summary>
	public void ok(){
		NotEnoughTexture.gameObject.SetActive (false);
	}
	}
