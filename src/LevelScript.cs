/*
 * Drives a level-select screen of fifteen buttons. Start hides the loading overlay and locks
 * buttons 2 to 15. It then unlocks each button whose PlayerPrefs flag equals 1, under a key
 * prefixed by GlobalData.BusSelect (1, 2 or 3), so each selection keeps its own unlock progress. A
 * level handler stores its number in GlobalData.LevelNo and calls OnNext, which shows the overlay
 * and loads scene index 3. PlayScript.Start later reads LevelNo to choose the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelScript : MonoBehaviour {

	/// <summary>
	/// btn1 to btn15 are the level buttons in level order. Start reads the Button component of btn2
	/// to btn15, so each of those must carry one. This script never changes btn1, which keeps its
	/// scene setting.
	/// </summary>
	public GameObject btn1;	
	public GameObject btn2;
	public GameObject btn3;
	public GameObject btn4;
	public GameObject btn5;
	public GameObject btn6;
	public GameObject btn7;
	public GameObject btn8;
	public GameObject btn9;
	public GameObject btn10;
	public GameObject btn11;
	public GameObject btn12;
	public GameObject btn13;
	public GameObject btn14;
	public GameObject btn15;
	/// <summary>
	/// Overlay that OnNext turns on while the next scene loads.
	/// </summary>
	public GameObject Loading;
	/// <summary>
	/// Click sound. Every handler except OnBack plays it, and only while GlobalData.isSound is
	/// true.
	/// </summary>
	public AudioSource Sound;
	


	// Use this for initialization
	void Start () {
		// The overlay may be left active in the scene, so it is hidden first; only OnNext turns it
		// on.
		Loading.SetActive (false);
		


		// Everything past level 1 is locked first, so a button stays locked unless a flag below
		// unlocks it. If BusSelect is not 1, 2 or 3, none of the blocks runs and all fourteen stay
		// locked.
		btn2.GetComponent<Button> ().interactable = false;
		btn3.GetComponent<Button> ().interactable = false;
		btn4.GetComponent<Button> ().interactable = false;
		btn5.GetComponent<Button> ().interactable = false;
		btn6.GetComponent<Button> ().interactable = false;
		btn7.GetComponent<Button> ().interactable = false;
		btn8.GetComponent<Button> ().interactable = false;
		btn9.GetComponent<Button> ().interactable = false;
		btn10.GetComponent<Button> ().interactable = false;
		btn11.GetComponent<Button> ().interactable = false;
		btn12.GetComponent<Button> ().interactable = false;
		btn13.GetComponent<Button> ().interactable = false;
		btn14.GetComponent<Button> ().interactable = false;
		btn15.GetComponent<Button> ().interactable = false;

		// A key is the BusSelect number, then "Level", then the level number; BusSelect 1 with
		// level 5 gives "1Level5". PlayerPrefs.GetInt returns 0 for a key that was never saved, so
		// a level stays locked until 1 is stored under its key. Any other stored value also leaves
		// it locked.
		if (GlobalData.BusSelect == 1) {
			if (PlayerPrefs.GetInt ("1Level2") == 1) {
				btn2.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level3") == 1) {
				btn3.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level4") == 1) {
				btn4.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level5") == 1) {
				btn5.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level6") == 1) {
				btn6.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level7") == 1) {
				btn7.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level8") == 1) {
				btn8.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level9") == 1) {
				btn9.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level10") == 1) {
				btn10.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level11") == 1) {
				btn11.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level12") == 1) {
				btn12.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level13") == 1) {
				btn13.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level14") == 1) {
				btn14.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("1Level15") == 1) {
				btn15.GetComponent<Button> ().interactable = true;
			}

		}

        // Same pattern with prefix "2". With BusSelect 2 and "2Level7" stored as 1, btn7 is
        // enabled and "1Level7" is ignored.
        if (GlobalData.BusSelect == 2)
        {
            if (PlayerPrefs.GetInt("2Level2") == 1)
            {
                btn2.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level3") == 1)
            {
                btn3.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level4") == 1)
            {
                btn4.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level5") == 1)
            {
                btn5.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level6") == 1)
            {
                btn6.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level7") == 1)
            {
                btn7.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level8") == 1)
            {
                btn8.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level9") == 1)
            {
                btn9.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level10") == 1)
            {
                btn10.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level11") == 1)
            {
                btn11.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level12") == 1)
            {
                btn12.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level13") == 1)
            {
                btn13.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level14") == 1)
            {
                btn14.GetComponent<Button>().interactable = true;
            }
            if (PlayerPrefs.GetInt("2Level15") == 1)
            {
                btn15.GetComponent<Button>().interactable = true;
            }
        }

        // Prefix "3". The three blocks test distinct BusSelect values, so at most one of them
        // runs.
        if (GlobalData.BusSelect == 3)
		{
			if (PlayerPrefs.GetInt ("3Level2") == 1) {
				btn2.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level3") == 1) {
				btn3.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level4") == 1) {
				btn4.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level5") == 1) {
				btn5.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level6") == 1) {
				btn6.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level7") == 1) {
				btn7.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level8") == 1) {
				btn8.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level9") == 1) {
				btn9.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level10") == 1) {
				btn10.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level11") == 1) {
				btn11.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level12") == 1) {
				btn12.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level13") == 1) {
				btn13.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level14") == 1) {
				btn14.GetComponent<Button> ().interactable = true;
			}
			if (PlayerPrefs.GetInt ("3Level15") == 1) {
				btn15.GetComponent<Button> ().interactable = true;
			}
		}





	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each OnLevelN handler follows the same steps: an optional click, then GlobalData.LevelNo set
	/// to N, then OnNext. LevelNo must be stored before OnNext because the scene load it starts is
	/// where the value is read.
	/// </summary>
	public void OnLevel1(){
		
		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 1;
		OnNext ();
	}

	public void OnLevel2(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 2;
		OnNext ();
	}

	public void OnLevel3(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 3;
		OnNext ();
	}

	public void OnLevel4(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 4;
		OnNext ();
	}

	public void OnLevel5(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 5;
		OnNext ();
	}

	public void OnLevel6(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo =6;
		OnNext ();
	}
	public void OnLevel7(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 7;
		OnNext ();
	}

	public void OnLevel8(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 8;
		OnNext ();
	}

	public void OnLevel9(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 9;
		OnNext ();
	}

	public void OnLevel10(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 10;
		OnNext ();
	}

	public void OnLevel11(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 11;
		OnNext ();
	}

	public void OnLevel12(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 12;
		OnNext ();
	}

	public void OnLevel13(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 13;
		OnNext ();
	}

	public void OnLevel14(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 14;
		OnNext ();
	}

	public void OnLevel15(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LevelNo = 15;
		OnNext ();
	}




	/// <summary>
	/// This is the shared last step of every OnLevelN handler. If a button calls it directly,
	/// LevelNo keeps its last value. The index refers to the scene order in the build settings, so
	/// reordering scenes changes which scene opens here.
	/// </summary>
	public void OnNext(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		// The overlay is turned on just before the synchronous load replaces this scene.
		Loading.SetActive (true);
        SceneManager.LoadScene(3);
    }

	/// <summary>
	/// Returns to scene index 0 without the click sound.
	/// </summary>
	public void OnBack(){
        SceneManager.LoadScene(0);
    }

	/// <summary>
	/// Opens an external store page through Application.OpenURL; the current scene stays loaded.
	/// </summary>
	public void OnMore(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}



}
