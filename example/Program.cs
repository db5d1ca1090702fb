// The start: does the engine's part for the scripts in src/. It builds each scene in code as the
// editor wired it, and turns commands typed one a line into clicks, frames, triggers and
// collisions. After each command it prints one line of what the scene shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {

	// The script of the scene loaded last; none in a scene whose scripts are not in src/.
	public static MonoBehaviour script;

	public static void Main () {
		SceneManager.loader = Load;
		SceneManager.LoadScene (0);
		Console.WriteLine (Show ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "") {
				continue;
			}
			try {
				Run (line.Trim ());
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.GetBaseException ().Message);
			}
			Console.WriteLine (Show ());
		}
	}

	/// <summary>
	/// Drops the scene before, with its coroutines, builds the scene of this build index and sends
	/// Start to its script.
	/// </summary>
	public static void Load (int index) {
		if (script != null) {
			script.StopAllCoroutines ();
		}
		script = null;
		if (index == 0) {
			MainScript main = new GameObject ("Main").AddComponent<MainScript> ();
			main.Sound = Audio ("click");
			script = main;
		}
		if (index == 1) {
			LevelScript level = new GameObject ("Level").AddComponent<LevelScript> ();
			level.Sound = Audio ("click");
			level.Loading = new GameObject ("Loading");
			for (int n = 1; n <= 15; n++) {
				GameObject btn = new GameObject ("btn" + n);
				btn.AddComponent<Button> ();
				Set (level, "btn" + n, btn);
			}
			script = level;
		}
		if (index == 3) {
			GameObject bus = new GameObject ("Bus");
			PlayScript play = bus.AddComponent<PlayScript> ();
			bus.AddComponent<AudioSource> ().clip = new AudioClip { name = "click" };
			play.HornSound = new AudioClip { name = "horn" };
			play.Car = bus.AddComponent<RCCCarControllerV2> ();
			play.Car.engineSound = Audio ("engine");
			// The engine sound plays as the scene loads.
			play.Car.SoundStart ();
			for (int n = 1; n <= 15; n++) {
				Transform start = new GameObject ("Start" + n).transform;
				start.position = new Vector3 (100 * n, 0, 10 * n);
				start.rotation = new Quaternion { y = (float)Math.Sin (n / 10.0), w = (float)Math.Cos (n / 10.0) };
				Set (play, "Start" + n, start);
				Set (play, "Level" + n, new GameObject ("Level" + n));
			}
			play.CanvasRCC = new GameObject ("CanvasRCC");
			play.CanvasPause = new GameObject ("CanvasPause");
			play.CanvasFaild = new GameObject ("CanvasFaild");
			play.crash_img = new GameObject ("crash_img");
			play.ImgForward = new Sprite { name = "forward" };
			play.ImgRevers = new Sprite { name = "reverse" };
			play.BtnControll = new GameObject ("BtnControll");
			play.BtnControll.AddComponent<Image> ().sprite = play.ImgForward;
			play.MissionText = new GameObject ("MissionText").AddComponent<Text> ();
			play.TimerText = new GameObject ("TimerText").AddComponent<Text> ();
			script = play;
		}
		if (script != null) {
			script.SendMessage ("Start", null);
		}
	}

	/// <summary>
	/// One command: a button's click by the name of its method, wait S, hit TAG, crash SPEED,
	/// bus N or pref KEY N.
	/// </summary>
	public static void Run (string command) {
		string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words[0] == "wait") {
			for (int frames = (int)Math.Round (Number (words[1]) / 0.02f); frames > 0 && script != null; frames--) {
				script.Step (0.02f);
			}
		} else if (words[0] == "hit") {
			Console.WriteLine (words[1] + " still active: " + Hit (words[1]).activeSelf);
		} else if (words[0] == "crash") {
			PlayScript play = (PlayScript)script;
			play.Car.speed = Number (words[1]);
			play.SendMessage ("OnCollisionEnter", new Collision ());
		} else if (words[0] == "bus") {
			GlobalData.BusSelect = int.Parse (words[1]);
		} else if (words[0] == "pref") {
			PlayerPrefs.SetInt (words[1], int.Parse (words[2]));
		} else if (script != null) {
			script.SendMessage (words[0], null);
		}
	}

	/// <summary>
	/// The bus drives into a trigger object with this tag, which is returned.
	/// </summary>
	public static GameObject Hit (string tag) {
		GameObject thing = new GameObject (tag);
		thing.tag = tag;
		script.SendMessage ("OnTriggerEnter", thing.AddComponent<Collider> ());
		return thing;
	}

	/// <summary>
	/// One line of what the current scene shows.
	/// </summary>
	public static string Show () {
		string line = "scene " + Application.loadedLevel;
		LevelScript level = script as LevelScript;
		if (level != null) {
			line += ": bus " + GlobalData.BusSelect + ", buttons";
			for (int n = 1; n <= 15; n++) {
				if (((GameObject)Get (level, "btn" + n)).GetComponent<Button> ().interactable) {
					line += " " + n;
				}
			}
		}
		PlayScript play = script as PlayScript;
		if (play != null) {
			line += ": " + play.MissionText.text + ", timer " + play.TimerText.text + ", root";
			for (int n = 1; n <= 15; n++) {
				if (((GameObject)Get (play, "Level" + n)).activeSelf) {
					line += " Level" + n;
				}
			}
			Vector3 at = play.transform.position;
			line += ", bus at (" + at.x + ", " + at.y + ", " + at.z + "), gear " + play.BtnControll.GetComponent<Image> ().sprite.name + ", showing";
			foreach (GameObject shown in new[] { play.CanvasPause, play.CanvasFaild, play.crash_img }) {
				if (shown.activeSelf) {
					line += " " + shown.name;
				}
			}
			line += ", timeScale " + Time.timeScale;
		}
		return line;
	}

	static AudioSource Audio (string clip) {
		AudioSource source = new GameObject (clip).AddComponent<AudioSource> ();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Set (object script, string field, object value) {
		script.GetType ().GetField (field).SetValue (script, value);
	}

	static object Get (object script, string field) {
		return script.GetType ().GetField (field).GetValue (script);
	}
}
