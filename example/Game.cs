using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the first scene of the build list, runs the frames at 30 a
/// second and takes typed commands, one a line, printing the screen after each.
/// </summary>
public static class Game {

	const float FrameTime = 1f / 30;

	static Game () {
		Scenes.Register();
	}

	public static void Main () {
		PlayerPrefs.file = "playerprefs.txt";
		// The scripts' log, as the player log would be.
		Console.SetError(new StreamWriter("game.log") { AutoFlush = true });
		Console.WriteLine(Load("Loading"));
		Console.WriteLine(Command("wait 2"));
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Console.WriteLine(Command(line));
		}
		// The engine saves the preferences when the game ends.
		PlayerPrefs.Save();
	}

	// Loads a scene and runs its first frame.
	public static string Load (string scene) {
		Application.LoadLevel(scene);
		Application.Frame(FrameTime);
		return Screen();
	}

	public static string Command (string line) {
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1].Trim() : "";
		string said = "";
		switch (words[0]) {
			case "click":
				Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name);
				if (button == null) {
					said = "no button " + name + " is shown\n";
				} else if (!button.interactable) {
					said = name + " is locked\n";
				} else {
					// The click comes within a frame; the screen shows the frame's end.
					button.onClick.Invoke();
					Application.Frame(FrameTime);
				}
				break;
			case "wait":
				int frames = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) / FrameTime);
				for (int i = 0; i < frames && !Application.quit; i++) {
					Application.Frame(FrameTime);
				}
				break;
			case "aim":
				GameObject player = GameObject.Find("Player");
				GameObject target = GameObject.Find(name);
				if (player == null || target == null) {
					said = "nothing to aim at\n";
				} else {
					player.transform.rotation = Quaternion.LookRotation(target.transform.position - player.transform.position);
				}
				break;
			case "gizmos":
				foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) {
					root.gameObject.BroadcastMessage("OnDrawGizmos", SendMessageOptions.DontRequireReceiver);
				}
				break;
			default:
				said = "commands: click NAME, wait SECONDS, aim NAME, gizmos, quit\n";
				break;
		}
		return said + Screen();
	}

	// The scene, its active panels, texts and buttons that can be clicked, and the animals.
	public static string Screen () {
		List<string> shown = new List<string>(), texts = new List<string>(), buttons = new List<string>();
		GameObject canvas = GameObject.Find("Canvas");
		foreach (Transform t in canvas == null ? new Transform[0] : UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => Under(t, canvas.transform))) {
			if (t.GetComponent<Button>() != null) {
				if (t.GetComponent<Button>().interactable) {
					buttons.Add(t.gameObject.name);
				}
			} else if (t.GetComponent<Text>() != null) {
				texts.Add(t.gameObject.name + ": " + t.GetComponent<Text>().text);
			} else {
				shown.Add(t.gameObject.name);
			}
		}
		string screen = "== " + Application.levels[Application.loadedLevel].Key + (Time.timeScale == 0 ? " (time frozen)" : "") + "\n"
			+ "shown: " + string.Join(", ", shown) + "\n"
			+ string.Join("", texts.Select(text => text + "\n"))
			+ "buttons: " + string.Join(", ", buttons) + "\n";
		foreach (RabbitAI animal in UnityEngine.Object.FindObjectsOfType<RabbitAI>()) {
			screen += animal.gameObject.name + " at " + animal.transform.position + (animal.BulletHit ? " dead" : "") + "\n";
		}
		foreach (BonusRabbit rabbit in UnityEngine.Object.FindObjectsOfType<BonusRabbit>()) {
			screen += rabbit.gameObject.name + " at " + rabbit.transform.position + (rabbit.Dead ? " dead" : "") + "\n";
		}
		return screen;
	}

	static bool Under (Transform t, Transform canvas) {
		return t.parent != null && (t.parent == canvas || Under(t.parent, canvas));
	}
}
