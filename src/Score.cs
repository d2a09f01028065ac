using UnityEngine;

/// <summary>
/// Level timer and tally on the hunt scene's GameManager object: ends the level when the time runs
/// out or when every animal is killed.
/// </summary>
public class Score : MonoBehaviour {

	public static Score instance;
	public static int score;
	public static int RabbitKilled;
	public static int Bonus;
	public static int minutes;
	public static int seconds;

	public float timer;
	// The saved level of this scene's animal: "Rabbitlevel" to "Cowlevel".
	public string levelKey;
	bool completed;

	void Start () {
		instance = this;
		score = 0;
		RabbitKilled = 0;
		Bonus = 0;
		completed = false;
	}

	void Update () {
		if (timer > 0) {
			timer -= Time.deltaTime;
		}
		int left = timer > 0 ? (int)timer : 0;
		minutes = left / 60;
		seconds = left % 60;

		if (timer <= 0 && !GameManager.instance.gameOverBool) {
			GameManager.instance.gameOverBool = true;
			GameManager.count++;
			GameManager.instance.GameOver ();
		}

		if (RabbitKilled >= GameManager.instance.TotalLion && !completed) {
			completed = true;
			PlayerPrefs.SetInt ("coinsimran", PlayerPrefs.GetInt ("coinsimran") + score);
			// A saved value n unlocks level buttons 0 to n, so it stays below the number of levels.
			if (MenuManager.currentlevel > PlayerPrefs.GetInt (levelKey) && MenuManager.currentlevel < GameManager.instance.LevelsLevel.transform.childCount) {
				PlayerPrefs.SetInt (levelKey, MenuManager.currentlevel);
			}
			PlayerPrefs.Save ();
			GameManager.instance.GameComplete ();
		}
	}
}
