/*
 * Drives the scenes through Program, the same path the console uses, and checks what they show,
 * print and store. Each test loads a scene with SceneManager.LoadScene or Mission, feeds commands
 * to Program.Run or frames to Step, and reads Program.Show, script fields, GlobalData, Time and
 * the captured console. The constructor resets the timeScale, sound flag and bus that tests
 * change, and Said empties the capture so an assertion sees only what one step printed.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static, and the tests of one class run one at a time.
public class JobTests {

	StringWriter output = new StringWriter ();

	public JobTests () {
		// Console.SetOut is process-wide, so whatever any scene prints lands in this writer.
		Console.SetOut (output);
		// Numbers turned to text then use a dot, as expected strings such as 1:29.00 assume.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// LoadScene calls the loader hook directly and throws if it is null, so it must be set
		// before any load.
		SceneManager.loader = Program.Load;
		// Pause and failure leave timeScale at 0, and Step multiplies each frame by it, so later
		// countdowns would never move.
		Time.timeScale = 1;
		GlobalData.isSound = true;
		GlobalData.BusSelect = 1;
	}

	// What the stand-in has printed since the last call.
	string Said () {
		string said = output.ToString ();
		// Clearing the builder keeps Console pointed at the same writer.
		output.GetStringBuilder ().Clear ();
		return said;
	}

	/// <summary>
	/// Picks the mission through the level menu, so the click sets GlobalData.LevelNo before scene
	/// 3 loads.
	/// </summary>
	static PlayScript Mission (int n) {
		SceneManager.LoadScene (1);
		Program.Run ("OnLevel" + n);
		return (PlayScript)Program.script;
	}

	[Fact]
	public void PlayLoadsTheLevelMenuWithAClickOnlyWhenSoundIsOn () {
		SceneManager.LoadScene (0);
		Program.Run ("OnPlay");
		Assert.IsType<LevelScript> (Program.script);
		Assert.Equal ("sound: click" + Environment.NewLine, Said ());
		GlobalData.isSound = false;
		SceneManager.LoadScene (0);
		Program.Run ("OnPlay");
		Assert.IsType<LevelScript> (Program.script);
		Assert.Equal ("", Said ());
	}

	[Fact]
	public void MoreOpensTheStoreFromEveryScene () {
		foreach (int scene in new[] { 0, 1, 3 }) {
			SceneManager.LoadScene (scene);
			Said ();
			Program.Run ("OnMore");
			Assert.Contains ("open: https://play.google.com/store/apps/developer?id=Sample+Studio", Said ());
		}
	}

	[Fact]
	public void LevelMenuOpensOnlyWhatThisBusUnlocked () {
		// Each mission is unlocked on one bus alone.
		for (int bus = 1; bus <= 3; bus++) {
			for (int n = 2; n <= 15; n++) {
				// Bus 2, mission 5 gives key "2Level5" set to 1, since 5 % 3 equals 2 % 3.
				PlayerPrefs.SetInt (bus + "Level" + n, n % 3 == bus % 3 ? 1 : 0);
			}
		}
		// Bus 4 has no keys, so GetInt returns 0 and only mission 1 stays open; the inner bus <= 3
		// check matches that.
		for (int bus = 1; bus <= 4; bus++) {
			GlobalData.BusSelect = bus;
			SceneManager.LoadScene (1);
			string open = " 1";
			for (int n = 2; n <= 15 && bus <= 3; n++) {
				if (n % 3 == bus % 3) {
					open += " " + n;
				}
			}
			// For bus 1 the open buttons are 1 4 7 10 13.
			Assert.Equal ("scene 1: bus " + bus + ", buttons" + open, Program.Show ());
		}
	}

	[Fact]
	public void PickingAMissionShowsLoadingAndLoadsIt () {
		for (int n = 1; n <= 15; n++) {
			SceneManager.LoadScene (1);
			LevelScript level = (LevelScript)Program.script;
			Program.Run ("OnLevel" + n);
			Assert.Equal (n, GlobalData.LevelNo);
			Assert.True (level.Loading.activeSelf);
			Assert.Equal (3, Application.loadedLevel);
			Assert.Equal ("MISSION " + n, ((PlayScript)Program.script).MissionText.text);
		}
	}

	[Fact]
	public void BackLoadsTheMainMenuWithoutAClick () {
		SceneManager.LoadScene (1);
		Said ();
		Program.Run ("OnBack");
		Assert.IsType<MainScript> (Program.script);
		Assert.Equal ("", Said ());
	}

	[Fact]
	public void MissionStartsAtItsOwnPointRootAndTimeLimit () {
		float[] limits = { 60, 60, 90, 90, 140, 140, 160, 170, 170, 190, 200, 200, 200, 200, 200 };
		for (int n = 1; n <= 15; n++) {
			// Set false first, so the last assertion shows the load restores forward gear.
			GlobalData.isForward = false;
			PlayScript play = Mission (n);
			Assert.Equal (limits[n - 1], play.timeLeft);
			Assert.Equal ("scene 3: MISSION " + n + ", timer , root Level" + n + ", bus at (" + 100 * n + ", 0, " + 10 * n + "), gear forward, showing, timeScale 1", Program.Show ());
			// Quaternion is a struct of floats, so Equal compares its components.
			Assert.Equal (((Transform)typeof (PlayScript).GetField ("Start" + n).GetValue (play)).rotation, play.transform.rotation);
			Assert.True (GlobalData.isForward);
		}
	}

	[Fact]
	public void CountdownRunsAndFailsTwoSecondsAfterTimeRunsOut () {
		PlayScript play = Mission (3);
		// Half a second off mission 3's 90-second limit reads 1:29.00.
		play.Step (0.5f);
		Assert.Equal ("1:29.00", play.TimerText.text);
		play.timeLeft = 1;
		// 75 frames of 0.02 s: time runs out about a second in, so the two-second delay has not
		// passed; 1.6 more seconds pass it.
		Program.Run ("wait 1.5");
		Assert.False (play.CanvasFaild.activeSelf);
		Program.Run ("wait 1.6");
		Assert.True (play.CanvasFaild.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void BoxesGoAndFinishLoadsTheCompleteScene () {
		Mission (1);
		Assert.False (Program.Hit ("BOX").activeSelf);
		Said ();
		Assert.True (Program.Hit ("FinishAll").activeSelf);
		Assert.Equal ("sound stops: engine" + Environment.NewLine, Said ());
		// 0.06 s is 3 frames; the scene stays 3 after them and is 4 after 3 more.
		Program.Run ("wait 0.06");
		Assert.Equal (3, Application.loadedLevel);
		Program.Run ("wait 0.06");
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void CrashAtFifteenShowsTheImageThenFails () {
		PlayScript play = Mission (1);
		// crash sets the car's speed and sends one collision; 14.9 is below the threshold and 15
		// reaches it.
		Program.Run ("crash 14.9");
		Assert.False (play.crash_img.activeSelf);
		Program.Run ("crash 15");
		Assert.True (play.crash_img.activeSelf);
		// 1.9 s is 95 frames, short of two seconds; the next 0.2 passes it.
		Program.Run ("wait 1.9");
		Assert.False (play.CanvasFaild.activeSelf);
		Program.Run ("wait 0.2");
		Assert.True (play.CanvasFaild.activeSelf);
		Assert.False (play.crash_img.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesAndContinueResumes () {
		PlayScript play = Mission (1);
		Program.Run ("wait 0.1");
		Program.Run ("OnPause");
		float left = play.timeLeft;
		// With timeScale 0 each frame adds no time, so the countdown stays still.
		Program.Run ("wait 1");
		Assert.Equal (left, play.timeLeft);
		Assert.Equal (0, Time.timeScale);
		Assert.True (play.CanvasPause.activeSelf);
		Said ();
		Program.Run ("OnContinue");
		Assert.Contains ("sound: engine", Said ());
		Program.Run ("wait 1");
		Assert.True (play.timeLeft < left);
		Assert.False (play.CanvasPause.activeSelf);
	}

	[Fact]
	public void RetryAfterAFailureStartsTheSameMissionAfresh () {
		PlayScript play = Mission (2);
		Program.Run ("crash 20");
		Program.Run ("wait 2.1");
		// SendMessage matches the name case for case, so it must be spelled as the script has it.
		Program.Run ("Onretry");
		PlayScript again = (PlayScript)Program.script;
		Assert.NotSame (play, again);
		Assert.Equal ("MISSION 2", again.MissionText.text);
		Assert.Equal (60, again.timeLeft);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void HomeAndLevelsLeaveAFrozenScreenRunning () {
		// OnLevel with no number is a button of its own that returns to the level menu.
		foreach ((string button, int scene) in new[] { ("OnHome", 0), ("OnLevel", 1) }) {
			Mission (1);
			Program.Run ("OnPause");
			Program.Run (button);
			Assert.Equal (scene, Application.loadedLevel);
			Assert.Equal (1, Time.timeScale);
		}
	}

	[Fact]
	public void HornPlaysEvenWithSoundOff () {
		Mission (1);
		// Set after the load, so the horn plays whatever the flag says.
		GlobalData.isSound = false;
		Said ();
		Program.Run ("OnHorn");
		Assert.Equal ("sound: horn" + Environment.NewLine, Said ());
	}

	[Fact]
	public void GearSwapsAndSetsLateADOnTheWayBack () {
		PlayScript play = Mission (1);
		// Cleared so only the switch back to forward can set it.
		GlobalData.LateAD = false;
		Program.Run ("OnControll");
		Assert.Equal ("reverse", play.BtnControll.GetComponent<Image> ().sprite.name);
		Assert.False (GlobalData.isForward);
		Assert.False (GlobalData.LateAD);
		Program.Run ("OnControll");
		Assert.Equal ("forward", play.BtnControll.GetComponent<Image> ().sprite.name);
		Assert.True (GlobalData.isForward);
		Assert.True (GlobalData.LateAD);
	}
}
