/*
 * Builds every scene of the game in code. Register fills Application.levels with each scene's name
 * and a builder; Application.Frame runs the builder for a requested level after removing the old
 * scene's objects, and before the new objects' first Start and Update. Make creates and parents
 * objects and sets whether they are active. Label and Click add Text and Button components, and
 * each button's listener calls a script method directly. Scripts' fields are assigned here, before
 * any Start runs, so a script can use them from its first frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up the game's scenes in code, the way the scene files would: objects named as the scripts
/// find them, public fields wired, buttons wired to the methods they would call. Positions are
/// made up; art and sound are blank.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Each name is a hunt scene's name and the prefix of the names made for it. With Loading at
	/// index 0 and Menu at 1, "Deer" is scene 3 and gets the menu panel "DeerPannel", the holder
	/// "Deerlevel", the bodies "Deer1" and "Deer2", and the Score key "Deerlevel".
	/// </summary>
	public static readonly string[] Animals = { "Rabbit", "Deer", "Lion", "Boar", "Cow" };

	// The build list, in the order that the scripts load it.
	public static void Register () {
		Application.levels.Add(new KeyValuePair<string, Action>("Loading", Loading));
		Application.levels.Add(new KeyValuePair<string, Action>("Menu", Menu));
		foreach (string animal in Animals) {
			// C# gives each foreach iteration its own copy of animal, so each lambda builds its
			// own species rather than the last one in the list.
			Application.levels.Add(new KeyValuePair<string, Action>(animal, () => Hunt(animal)));
		}
	}

	static void Loading () {
		GameObject canvas = Make("Canvas", null);
		GameObject splash = Make("Splash", canvas);
		// Bar takes a dynamic argument, so the field names are bound at run time and one method
		// wires both Loading and LoadingScene. A field that is missing on either type throws only
		// when this scene is built.
		Bar(splash.AddComponent<Loading>(), splash);
	}

	static void Menu () {
		GameObject canvas = Make("Canvas", null);
		// MenuManager sits on its own root, outside Canvas, so Game.Screen, which lists only
		// objects under Canvas, never shows it.
		MenuManager menu = Make("MenuManager", null).AddComponent<MenuManager>();

		// Only MenuPanel starts active. The other panels are made inactive, so GameObject.Find,
		// FindObjectsOfType and Game.Screen skip them and everything under them until a script
		// activates them.
		menu.MenuPanel = Make("MenuPanel", canvas);
		Click("Play", menu.MenuPanel, menu.Play);
		Click("Setting", menu.MenuPanel, menu.Setting);
		Click("Rate", menu.MenuPanel, menu.Rate);
		Click("MoreGames", menu.MenuPanel, menu.MoreGames);
		Click("Exit", menu.MenuPanel, menu.Escape);

		menu.EscapePanel = Make("EscapePanel", canvas, false);
		Click("Yes", menu.EscapePanel, menu.Yes);
		Click("No", menu.EscapePanel, menu.No);

		menu.Settingpanel = Make("Settingpanel", canvas, false);
		MusicManager music = Make("MusicManager", null).AddComponent<MusicManager>();
		music.gameObject.AddComponent<AudioSource>();
		music.SoundOn = Make("SoundOn", menu.Settingpanel);
		music.SoundOff = Make("SoundOff", menu.Settingpanel);
		music.MusicOn = Make("MusicOn", menu.Settingpanel);
		music.MusicOff = Make("MusicOff", menu.Settingpanel);
		Click("Sound", menu.Settingpanel, music.SoundOnOff);
		Click("Music", menu.Settingpanel, music.MusicOnOff);
		Click("Back", menu.Settingpanel, menu.No);

		menu.Loadingpanel = Make("Loadingpanel", canvas, false);
		Bar(menu.Loadingpanel.AddComponent<LoadingScene>(), menu.Loadingpanel);

		menu.Gunselection = Make("Gunselection", canvas, false);
		Inventroy shop = menu.Gunselection.AddComponent<Inventroy>();
		// Click returns the button's GameObject, not its Button, so these shop fields hold
		// objects.
		shop.SelectG1 = Click("Gun1", menu.Gunselection, shop.G1);
		shop.SelectG2 = Click("Gun2", menu.Gunselection, shop.G2);
		shop.SelectG3 = Click("Gun3", menu.Gunselection, shop.G3);
		shop.BuyG2 = Click("BuyGun2", menu.Gunselection, shop.Buy1);
		shop.BuyG3 = Click("BuyGun3", menu.Gunselection, shop.Buy2);
		shop.Lock1 = Make("Lock1", menu.Gunselection);
		shop.Lock2 = Make("Lock2", menu.Gunselection);
		shop.NotEnoughTexture = Make("NotEnough", menu.Gunselection);
		// Ok is a child of NotEnough, so it is shown and clickable only while that object and
		// Gunselection are both active.
		Click("Ok", shop.NotEnoughTexture, shop.ok);
		shop.TotalScore = Label("TotalScore", menu.Gunselection, "");

		menu.SceneSelectionPanel = Make("SceneSelectionPanel", canvas, false);
		Click("Rabbit", menu.SceneSelectionPanel, menu.Rabbit);
		Click("Deer", menu.SceneSelectionPanel, menu.Deer);
		Click("Lion", menu.SceneSelectionPanel, menu.Lion);
		Click("Boar", menu.SceneSelectionPanel, menu.Boar);
		Click("Cow", menu.SceneSelectionPanel, menu.Cow);
		// Levels returns the panel and also hands back the holder through out, so one call fills
		// both of an animal's menu fields, here RabbitPannel and Rabbitlevel.
		menu.RabbitPannel = Levels("Rabbit", canvas, menu, menu.levelselectionRabbit, out menu.Rabbitlevel);
		menu.DeerPannel = Levels("Deer", canvas, menu, menu.levelselectionDeer, out menu.Deerlevel);
		menu.LionPannel = Levels("Lion", canvas, menu, menu.levelselectionLion, out menu.Lionlevel);
		menu.BoarPannel = Levels("Boar", canvas, menu, menu.levelselectionBoar, out menu.Boarlevel);
		menu.CowPannel = Levels("Cow", canvas, menu, menu.levelselectionCow, out menu.Cowlevel);

		GameObject rabbit = Make("MenuRabbit", null);
		rabbit.AddComponent<NavMeshAgent>();
		rabbit.AddComponent<Animation>();
		rabbit.AddComponent<MenuRabbit>();
		// Gives five roots a zigzag: i=1 is at (10,0,5), i=2 at (20,0,0), i=3 at (30,0,5), with z
		// switching between 5 and 0.
		for (int i = 1; i <= 5; i++) {
			Make("p" + i, null).transform.position = new Vector3(10 * i, 0, 5 * (i % 2));
		}
	}

	// An animal's level panel; its holder has the five level buttons, locked until MenuManager unlocks them.
	static GameObject Levels (string animal, GameObject canvas, MenuManager menu, Action<int> select, out GameObject holder) {
		GameObject panel = Make(animal + "Pannel", canvas, false);
		holder = Make(animal + "level", panel);
		for (int level = 1; level <= 5; level++) {
			// A for loop shares one variable across its iterations, so without this copy every
			// button would call select(6), the value after the loop ends.
			int chosen = level;
			// Locked buttons are left out of Game.Screen's list of buttons, and Game.Command
			// answers "is locked" when one is clicked.
			Click("Level" + level, holder, () => select(chosen)).GetComponent<Button>().interactable = false;
		}
		Click("Back", panel, menu.Gunslection);
		Click("Animals", panel, menu.GunSelection);
		return panel;
	}

	static void Hunt (string animal) {
		GameObject canvas = Make("Canvas", null);
		GameManager game = Make("GameManager", null).AddComponent<GameManager>();
		game.Audio = game.gameObject.AddComponent<AudioSource>();
		Score score = game.gameObject.AddComponent<Score>();
		score.timer = 120;
		// This is the same key as the holder name that Levels builds in the menu, for example
		// "Lionlevel". It is the PlayerPrefs key that Score raises when a level is completed.
		score.levelKey = animal + "level";
		// TotalLion is both the number of bodies made for each level below and the kill count at
		// which Score completes the level.
		game.TotalLion = 2;
		game.ButtonPress = new AudioClip("ButtonPress");
		game.DeathSound = new AudioClip("DeathSound");
		game.BonusSound = new AudioClip("BonusSound");

		game.Gamepanel = Make("Gamepanel", canvas);
		Click("Pause", game.Gamepanel, game.Pause);
		game.ScoreBar = Make("ScoreBar", canvas);
		game.Waves = Label("Kills", game.ScoreBar, "");
		game.ScoreText = Label("Score", game.ScoreBar, "");
		game.TimerText = Label("Time", game.ScoreBar, "");
		game.MiniMap = Make("MiniMap", canvas);
		game.CFPP = Make("CFPP", canvas);
		// The player stands on a hide, above the animals' heads.
		game.Player = Make("Player", null);
		// Shoot casts from this position along the player's forward. The animals stand at y 0, so
		// a level shot from y 2 passes 2 units above them and misses, because Raycast needs an
		// object within one unit of the ray. Game's aim command tilts the player toward the
		// target, and the ray then passes through it.
		game.Player.transform.position = new Vector3(0, 2, 0);
		Click("Fire", game.CFPP, game.Player.AddComponent<FPSInputController>().Shoot);

		game.Pausepanel = Make("Pausepanel", canvas, false);
		Click("Resume", game.Pausepanel, game.Resume);
		Click("Restart", game.Pausepanel, game.Restart);
		Click("Home", game.Pausepanel, game.Home);
		game.StatusPanel = Make("StatusPanel", canvas, false);
		game.GameOverPanel = Make("GameOverPanel", canvas, false);
		// Restart and Home appear on several panels. Game.Command clicks the first active object
		// with that name, so which handler runs depends on which panels are active.
		Click("Restart", game.GameOverPanel, game.Restart);
		Click("Home", game.GameOverPanel, game.Home);
		game.GameOverPanel1 = Make("GameOverPanel1", canvas, false);
		game.GameOverTimertext = Label("Countdown", game.GameOverPanel1, "");
		Click("Continue", game.GameOverPanel1, game.StartB);
		game.GameCompletePanel = Make("GameCompletePanel", canvas, false);
		Click("Next", game.GameCompletePanel, game.Next);
		Click("Home", game.GameCompletePanel, game.Home);
		Click("Rate", game.GameCompletePanel, game.Rate);
		game.LoadingMenupanel = Make("LoadingMenupanel", canvas, false);
		Bar(game.LoadingMenupanel.AddComponent<LoadingScene>(), game.LoadingMenupanel);
		// Label returns the Text, so .gameObject gives the object itself. The object is
		// deactivated after its script is added, so that script's Start and Update do not run
		// until the object is activated.
		game.BonusPoint = Label("BonusPoint", canvas, "+5").gameObject;
		game.BonusPoint.AddComponent<BonusPoint>();
		game.BonusPoint.SetActive(false);
		game.Bonustime = Label("Bonustime", canvas, "+10 s").gameObject;
		game.Bonustime.AddComponent<BonusPoint>();
		game.Bonustime.SetActive(false);

		// Five levels of TotalLion animals each, on a ring around the hide, clear of its forward view.
		game.LevelsLevel = Make("LevelsLevel", null);
		AudioClip death = new AudioClip("death");
		for (int level = 1; level <= 5; level++) {
			// There are five inactive children, so LevelsLevel.transform.childCount is 5. Score
			// uses that count as the upper bound for a saved level.
			GameObject animals = Make("Level" + level, game.LevelsLevel, false);
			for (int i = 1; i <= game.TotalLion; i++) {
				GameObject body = Make(animal + i, animals);
				// The angle is 60·i + 10·level, which ranges from 70° to 170°. Level 1's first
				// animal is at Ring(20, 70), about (18.8, 0, 6.8), well off the +z forward view.
				body.transform.position = Ring(20, 60 * i + 10 * level);
				RabbitAI ai = body.AddComponent<RabbitAI>();
				// One clip fills every species' death-sound field, so the result does not depend
				// on which field the script plays.
				ai.deathSound = ai.LiondeathSound = ai.DeerdeathSound = ai.CowdeathSound = ai.BoardeathSound = ai.HendeathSound = death;
				body.AddComponent<NavMeshAgent>();
				body.AddComponent<BoxCollider>();
				body.AddComponent<CapsuleCollider>();
				body.AddComponent<Rigidbody>();
			}
		}
		// Twenty-four points 15° apart close the circle: i=24 gives 360°. They sit at radius 40,
		// twice the animals' ring.
		for (int i = 1; i <= 24; i++) {
			Make("P" + i, null).AddComponent<DrawGizmozB>().transform.position = Ring(40, 15 * i);
		}
		// The bonus rabbit's path runs along a ridge behind the hide.
		for (int i = 1; i <= 6; i++) {
			// x runs from -25 at i=1 to 25 at i=6, at height 3 and z -30.
			Make("W" + i, null).AddComponent<DrawGizmoz>().transform.position = new Vector3(10 * i - 35, 3, -30);
		}
		// Find sees only active objects; W1 was just made as an active root, so this finds it.
		game.W1 = GameObject.Find("W1");

		GameObject bonus = Make("RABBIT-Bonus", null);
		bonus.AddComponent<BonusRabbit>().deathSound = death;
		bonus.AddComponent<NavMeshAgent>();
		bonus.AddComponent<Animation>();
		bonus.AddComponent<Rigidbody>();
		bonus.AddComponent<AudioSource>();
		bonus.AddComponent<BoxCollider>();
		// The components are added before registering because Resources.Add takes the object out
		// of the scene roots. The bonus rabbit then runs no Start or Update and cannot be found. A
		// copy from Instantiate keeps the components and their field values, such as deathSound.
		Resources.Add("RABBIT-Bonus", bonus);
	}

	// A loading bar with its percentage and texts, on Loading or LoadingScene.
	static void Bar (dynamic loading, GameObject panel) {
		loading.LoadingBar = Make("LoadingBar", panel).AddComponent<Image>().transform;
		loading.TextIndicator = Label("Percent", panel, "").transform;
		loading.Loadingtext = Label("Loadingtext", panel, "Loading...").transform;
		loading.OpeningText = Label("OpeningText", panel, "Opening...").transform;
		// Loadingtext stays shown and OpeningText is hidden, so Game.Screen lists only
		// "Loadingtext: Loading..." until a script switches them.
		loading.OpeningText.gameObject.SetActive(false);
		loading.Center = Make("Center", panel);
	}

	static Vector3 Ring (float radius, float degrees) {
		// Angles are measured from +z toward +x: 0° gives (0,0,r) and 90° gives (r,0,0). Ring(40,
		// 15) gives about (10.35, 0, 38.64).
		double angle = degrees * Math.PI / 180;
		return new Vector3((float)(radius * Math.Sin(angle)), 0, (float)(radius * Math.Cos(angle)));
	}

	static GameObject Make (string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// The GameObject constructor has already added the object to the roots. Setting parent
			// moves it out of the roots and into the parent's children.
			go.transform.parent = parent.transform;
		}
		// An active child still counts as inactive while any of its ancestors is inactive, because
		// activeInHierarchy checks the whole chain.
		go.SetActive(active);
		return go;
	}

	static Text Label (string name, GameObject parent, string text) {
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static GameObject Click (string name, GameObject parent, Action onClick) {
		GameObject go = Make(name, parent);
		// Only the GameObject is returned, which is why Levels calls GetComponent<Button>() to
		// lock a level button.
		go.AddComponent<Button>().onClick.AddListener(onClick);
		return go;
	}
}
