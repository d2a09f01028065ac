/*
 * Tests that drive the game through text commands, loading a scene, clicking buttons by name,
 * aiming at objects and advancing time, then check the returned screen text, which objects are
 * active, the scripts' statics and the saved preferences. The constructor runs before every test,
 * because xUnit builds a fresh instance for each one. Do and Shown are the two probes most tests
 * use. Parallel runs are switched off for the assembly so no two tests share that state at once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, played through the example's scenes with its typed commands. The scripts'
/// statics, the preferences and the engine's settings outlive a test, so each starts them afresh.
/// </summary>
public class GameTests {

	/// <summary>
	/// Each reset puts back a value that some test below changes or asserts on, such as the time
	/// scale set to 0 by pause and game over, or the current level forced to 5.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Application.quit = false;
		GameManager.nextbool = false;
		MenuManager.currentlevel = 1;
		FPSInputController.Fire = false;
		RewardScript.reward = false;
	}

	/// <summary>
	/// Runs the commands in order and returns only the screen after the last one, so earlier
	/// screens are dropped. With no commands it returns the empty start value.
	/// </summary>
	static string Do (params string[] commands) {
		string screen = "";
		foreach (string command in commands) {
			screen = Game.Command(command);
		}
		return screen;
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so an inactive panel counts as not shown.
	/// </summary>
	static bool Shown (string name) {
		return GameObject.Find(name) != null;
	}

	// Shoots both animals of the level, the second once the first one's body is gone.
	static string KillBoth () {
		return Do("aim Rabbit1", "click Fire", "wait 6", "aim Rabbit2", "click Fire", "wait 0.1");
	}

	[Fact]
	public void SplashFillsTheBarThenLoadsTheMenu () {
		Assert.Contains("Percent: 2%", Game.Load("Loading"));
		// The bar climbs from 2% to 98% over 1.6 seconds, 96 points at 60 a second, and the next
		// 0.1 second passes the load.
		Assert.Contains("Percent: 98%", Do("wait 1.6"));
		Assert.StartsWith("== Menu", Do("wait 0.1"));
	}

	[Fact]
	public void MainMenuPlaysSettlesAndQuits () {
		Game.Load("Menu");
		Do("click Play");
		Assert.True(Shown("Loadingpanel"));
		// Gun selection must be absent at 3.9 seconds and present at 4.1, pinning the Play delay
		// to about 4 seconds.
		Do("wait 3.9");
		Assert.False(Shown("Gunselection"));
		Do("wait 0.2");
		Assert.True(Shown("Gunselection"));

		Game.Load("Menu");
		Do("click Setting");
		Assert.True(Shown("Settingpanel"));
		Assert.Equal(0, Time.timeScale);
		Do("click Back");
		Assert.True(Shown("MenuPanel"));
		Assert.Equal(1, Time.timeScale);

		Do("click Exit", "click No");
		Assert.True(Shown("MenuPanel"));
		Do("click Exit", "click Yes");
		Assert.True(Application.quit);
	}

	[Fact]
	public void GunShopSellsForCoinsAndPicksAGun () {
		PlayerPrefs.SetInt("coinsimran", 350);
		Game.Load("Menu");
		Assert.Contains("buttons: Gun1, BuyGun2, BuyGun3", Do("click Play", "wait 4.1"));
		// 350 coins less the price leaves 50, so the second gun costs 300 and the third is then
		// out of reach.
		Assert.Contains("TotalSore: 50", Do("click BuyGun2"));
		Assert.True(Shown("Gun2"));
		Assert.False(Shown("Lock1"));

		Do("click BuyGun3");
		Assert.True(Shown("NotEnough"));
		Assert.False(Shown("Gun3"));
		Do("click Ok");
		Assert.False(Shown("NotEnough"));

		Do("click Gun2");
		Assert.Equal(2, Inventroy.GunNo);
		Assert.True(Shown("SceneSelectionPanel"));
	}

	[Fact]
	public void SoundAndMusicToggle () {
		Game.Load("Menu");
		AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
		Do("click Setting");
		Assert.True(Shown("SoundOn") && Shown("MusicOn") && music.isPlaying);

		Do("click Sound");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
		Do("click Music");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.False(music.isPlaying);
		Assert.True(Shown("MusicOff") && !Shown("MusicOn"));

		Do("click Sound", "click Music");
		Assert.Equal(1, AudioListener.volume);
		Assert.True(music.isPlaying);
		Assert.True(Shown("SoundOn") && Shown("MusicOn") && !Shown("SoundOff") && !Shown("MusicOff"));
	}

	[Fact]
	public void LevelChoiceUnlocksSavedLevelsAndLoadsTheHunt () {
		PlayerPrefs.SetInt("Deerlevel", 2);
		Game.Load("Menu");
		Do("click Play", "wait 4.1", "click Gun1", "click Deer");
		Assert.True(Shown("Loadingpanel"));
		Assert.Contains("buttons: Level1, Level2, Level3, Back, Animals", Do("wait 3.2"));

		// The saved level is 2, yet the third level still loads and becomes the current level.
		Assert.StartsWith("== Deer", Do("click Level3", "wait 0.1"));
		Assert.Equal(3, MenuManager.currentlevel);
		Assert.True(Shown("Level3") && Shown("Deer1") && Shown("Deer2"));
	}

	[Fact]
	public void ShotAnimalDiesAndTheOthersFlee () {
		Game.Load("Rabbit");
		Do("wait 0.1", "aim Rabbit1", "click Fire");
		// Shooting one rabbit at once sets the other's agent speed to 10.
		Assert.Equal(10, GameObject.Find("Rabbit2").GetComponent<NavMeshAgent>().speed);
		Assert.Contains("Kills: 1", Do("wait 1"));
		Assert.True(Shown("BonusPoint"));
		// The kill is counted after 1 second, but the 5 points arrive only a second later.
		Assert.Contains("Score:  0", Game.Screen());
		Assert.Contains("Score:  5", Do("wait 1"));

		// Hitting the waypoint W1 adds no kill and leaves the other rabbit's hit flag false.
		string screen = Do("aim W1", "click Fire", "wait 1");
		Assert.Contains("Kills: 1", screen);
		Assert.False(GameObject.Find("Rabbit2").GetComponent<RabbitAI>().BulletHit);
	}

	[Fact]
	public void TimeOutCountsDownThenFails () {
		Game.Load("Rabbit");
		// A 120-second clock shows 0:01 after 118.9 seconds. Then the first panel runs a six-step
		// countdown before the final panel stops time.
		Assert.Contains("Time: 0:01", Do("wait 118.9"));
		Do("wait 1.5");
		Assert.True(Shown("GameOverPanel1"));
		string counted = "";
		for (int second = 0; second < 6; second++) {
			Do("wait 1");
			counted += GameObject.Find("Countdown").GetComponent<Text>().text;
		}
		Assert.Equal("543210", counted);
		Assert.False(Shown("GameOverPanel"));
		Do("wait 1");
		Assert.True(Shown("GameOverPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("0:00", GameManager.instance.TimerText.text);
	}

	[Fact]
	public void KillingEveryAnimalCompletesTheLevel () {
		PlayerPrefs.SetInt("coinsimran", 100);
		Game.Load("Rabbit");
		Do("wait 0.1");
		KillBoth();
		Assert.True(Shown("GameCompletePanel"));
		// Completion adds the score to the saved coins and saves the current level, 1 from the
		// constructor.
		Assert.Equal(100 + Score.score, PlayerPrefs.GetInt("coinsimran"));
		Assert.Equal(1, PlayerPrefs.GetInt("Rabbitlevel"));

		Assert.StartsWith("== Menu", Do("click Next", "wait 4"));
		Assert.True(Shown("SceneSelectionPanel"));
	}

	[Fact]
	public void ShotBonusRabbitAddsTenSeconds () {
		Game.Load("Rabbit");
		// The bonus rabbit spawns between 44.9 and 45.1 seconds near W1, then passes W2 within 2
		// seconds.
		Do("wait 44.9");
		Assert.Empty(Object.FindObjectsOfType<BonusRabbit>());
		Do("wait 0.2");
		Transform rabbit = Object.FindObjectsOfType<BonusRabbit>()[0].transform;
		Assert.True(Vector3.Distance(rabbit.position, GameObject.Find("W1").transform.position) < 2);
		Do("wait 2");
		Assert.True(rabbit.position.x > GameObject.Find("W2").transform.position.x);

		float timer = Score.instance.timer;
		Do("aim RABBIT-Bonus(Clone)", "click Fire", "wait 2.1");
		// The hit adds 10 seconds, but 2.1 seconds run off before the check, so the timer sits
		// about 7.9 above the saved value.
		Assert.InRange(Score.instance.timer, timer + 7.8f, timer + 8f);
	}

	[Fact]
	public void PauseResumeRestartAndHome () {
		Game.Load("Rabbit");
		Do("wait 1", "click Pause");
		Assert.True(Shown("Pausepanel"));
		float timer = Score.instance.timer;
		Do("wait 1");
		// While paused the timer does not move. After Resume it drops by more than 0.9 in one
		// second.
		Assert.Equal(timer, Score.instance.timer);
		Do("click Resume", "wait 1");
		Assert.True(Shown("Gamepanel"));
		Assert.True(Score.instance.timer < timer - 0.9f);

		Do("click Pause", "click Restart", "wait 0.1");
		// Restart puts the timer back near 120 and time back to normal speed.
		Assert.True(Score.instance.timer > 119.8f);
		Assert.Equal(1, Time.timeScale);

		Assert.StartsWith("== Menu", Do("click Pause", "click Home", "wait 3"));
		Assert.True(Shown("MenuPanel"));
	}

	[Fact]
	public void MenuRabbitWalksToItsWaypoint () {
		Game.Load("Menu");
		MenuRabbit rabbit = GameObject.Find("MenuRabbit").GetComponent<MenuRabbit>();
		Do("wait 5");
		// After 5 seconds the rabbit is within 2 units of whichever waypoint its index names.
		Assert.True(Vector3.Distance(rabbit.transform.position, rabbit.WayPoints[rabbit.index].transform.position) <= 2);
	}

	[Fact]
	public void CompletingDuringTheCountdownShowsNoFailPanelWhenItEnds () {
		Game.Load("Rabbit");
		// The 125.3-second wait runs past the 120-second clock into the countdown before Continue
		// is clicked.
		Do("wait 0.1", "aim Rabbit1", "click Fire", "wait 125.3", "click Continue", "aim Rabbit2", "click Fire", "wait 0.1");
		Assert.True(Shown("GameCompletePanel"));
		// Next lets time run again, and the countdown ends before the menu loads.
		Do("click Next", "wait 2.5");
		Assert.False(RewardScript.reward);
		Assert.False(Shown("GameOverPanel"));
	}

	[Fact]
	public void CompletionNeverLowersTheSavedLevelNorSavesPastTheLast () {
		// A saved 3 with the current level at 1 stays 3. A saved 4 with the current level at 5
		// also stays 4.
		PlayerPrefs.SetInt("Rabbitlevel", 3);
		Game.Load("Rabbit");
		Do("wait 0.1");
		KillBoth();
		Assert.Equal(3, PlayerPrefs.GetInt("Rabbitlevel"));

		PlayerPrefs.SetInt("Rabbitlevel", 4);
		MenuManager.currentlevel = 5;
		Game.Load("Rabbit");
		Do("wait 0.1");
		KillBoth();
		Assert.Equal(4, PlayerPrefs.GetInt("Rabbitlevel"));
	}
}
