/*
 * Runs one level of the driving game from the player object. Start resets the pause, fail and
 * crash UI and hides all fifteen level roots. It then enables the root matching
 * GlobalData.LevelNo, moves this object to that level's start point and sets its time limit.
 * Update counts the limit down and starts Crash at zero; a collision at Car.speed 15 or more also
 * starts Crash. Entering a "FinishAll" trigger starts Complete, which loads scene index 4. Crash
 * and OnPause set Time.timeScale to 0, so the retry, home and level buttons set it back to 1
 * before loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayScript : MonoBehaviour {
    
	/// <summary>
	/// Car controller that supplies speed, SoundStop and SoundStart. It must be assigned in the
	/// inspector.
	/// </summary>
	public RCCCarControllerV2 Car;
	/// <summary>
	/// Start replaces this with the AudioSource on this object, so any inspector value is not used
	/// for playback.
	/// </summary>
	public AudioSource Sound;
	public AudioClip HornSound;
	/// <summary>
	/// StartN and LevelN pair by number: StartN gives the spawn pose, and LevelN is the only level
	/// root left active for level N.
	/// </summary>
	public Transform Start1;
	public Transform Start2;
	public Transform Start3;
	public Transform Start4;
	public Transform Start5;
	public Transform Start6;
	public Transform Start7;
	public Transform Start8;
	public Transform Start9;
	public Transform Start10;
	public Transform Start11;
	public Transform Start12;
	public Transform Start13;
	public Transform Start14;
	public Transform Start15;
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;
	public GameObject Level11;
	public GameObject Level12;
	public GameObject Level13;
	public GameObject Level14;
	public GameObject Level15;
	public Quaternion localRoataion;
	public GameObject CanvasRCC;
	public GameObject CanvasPause;
    /// <summary>
    /// Failure panel, hidden in Start and shown by Crash.
    /// </summary>
    public GameObject CanvasFaild;
	/// <summary>
	/// Direction button whose Image sprite OnControll swaps between ImgForward and ImgRevers.
	/// </summary>
	public GameObject BtnControll;
	public Sprite ImgForward;
	public Sprite ImgRevers;
	public Text MissionText;
	public Text TimerText;
    /// <summary>
    /// Crash overlay, shown on a fast collision and hidden again when Crash finishes its wait.
    /// </summary>
    public GameObject crash_img;

    public float NewTime;
    /// <summary>
    /// Seconds remaining, set per level in Start. If LevelNo is outside 1 to 15, no block runs and
    /// this keeps its inspector value.
    /// </summary>
    public float timeLeft;
    /// <summary>
    /// Latch so the timeout starts Crash only once per scene load.
    /// </summary>
    public bool isTimeUp;
    

    // Use this for initialization
    void Start () {

        NewTime = Time.time;

        // Per-level defaults: driving starts forward whatever the last OnControll set, and every
        // overlay starts hidden except the car controls canvas.
        GlobalData.LateAD = true;
        GlobalData.isForward = true;
        CanvasFaild.SetActive(false);
        CanvasPause.SetActive (false);	
		CanvasRCC.SetActive (true);
		crash_img.SetActive (false);

        // LevelNo 7 shows "MISSION 7".
        MissionText.text ="MISSION "+GlobalData.LevelNo.ToString();
	
		Sound = GetComponent<AudioSource> ();
		// Every level root is hidden first, so exactly one stays active, or none for an unknown
		// LevelNo.
		Level1.SetActive (false);
		Level2.SetActive (false);
		Level3.SetActive (false);
		Level4.SetActive (false);
		Level5.SetActive (false);
		Level6.SetActive (false);
		Level7.SetActive (false);
		Level8.SetActive (false);
		Level9.SetActive (false);
		Level10.SetActive (false);
		Level11.SetActive (false);
		Level12.SetActive (false);
		Level13.SetActive (false);
		Level14.SetActive (false);
		Level15.SetActive (false);


        // The blocks test distinct LevelNo values, so their order does not matter and at most one
        // runs. Each sets the time limit, enables its level root, and copies the start transform's
        // rotation and position onto this object. Limits rise from 60 seconds for levels 1 and 2
        // to 200 for levels 11 to 15.
        if (GlobalData.LevelNo == 14)
        {
            timeLeft = 200f;
            Level14.SetActive(true);
            localRoataion = Start14.rotation;
            transform.localRotation = localRoataion;
            transform.position = new Vector3(Start14.position.x, Start14.position.y, Start14.position.z);
        }

        if (GlobalData.LevelNo == 10) {
			timeLeft = 190f;
			Level10.SetActive (true);
			localRoataion = Start10.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start10.position.x, Start10.position.y, Start10.position.z);
		}

		if (GlobalData.LevelNo == 11) {
			timeLeft = 200f;
			Level11.SetActive (true);
			localRoataion = Start11.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start11.position.x, Start11.position.y, Start11.position.z);
		}

          

        if (GlobalData.LevelNo == 1) {
			timeLeft = 60f;
			Level1.SetActive (true);
			localRoataion = Start1.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start1.position.x, Start1.position.y, Start1.position.z);
		}


		if (GlobalData.LevelNo == 2) {
			timeLeft = 60f;
			Level2.SetActive (true);
			localRoataion = Start2.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start2.position.x, Start2.position.y, Start2.position.z);
		}

		if (GlobalData.LevelNo == 3) {
			timeLeft = 90f;
			Level3.SetActive (true);
			localRoataion = Start3.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start3.position.x, Start3.position.y, Start3.position.z);
		}

		if (GlobalData.LevelNo == 4) {
			timeLeft = 90f;
			Level4.SetActive (true);
			localRoataion = Start4.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start4.position.x, Start4.position.y, Start4.position.z);
		}

		if (GlobalData.LevelNo == 5) {
			timeLeft = 140f;
			Level5.SetActive (true);
			localRoataion = Start5.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start5.position.x, Start5.position.y, Start5.position.z);
		}

		if (GlobalData.LevelNo == 6) {
			timeLeft = 140f;
			Level6.SetActive (true);
			localRoataion = Start6.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start6.position.x, Start6.position.y, Start6.position.z);
		}

		if (GlobalData.LevelNo == 7) {
			timeLeft = 160f;
			Level7.SetActive (true);
			localRoataion = Start7.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start7.position.x, Start7.position.y, Start7.position.z);
		}

		if (GlobalData.LevelNo == 8) {
			timeLeft = 170f;
			Level8.SetActive (true);
			localRoataion = Start8.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start8.position.x, Start8.position.y, Start8.position.z);
		}

		if (GlobalData.LevelNo == 9) {
			timeLeft = 170f;
			Level9.SetActive (true);
			localRoataion = Start9.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start9.position.x, Start9.position.y, Start9.position.z);
		}

		

		if (GlobalData.LevelNo == 12) {
			timeLeft = 200f;
			Level12.SetActive (true);
			localRoataion = Start12.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start12.position.x, Start12.position.y, Start12.position.z);
		}

		if (GlobalData.LevelNo == 13) {
			timeLeft = 200f;
			Level13.SetActive (true);
			localRoataion = Start13.rotation;
			transform.localRotation = localRoataion;
			transform.position = new Vector3(Start13.position.x, Start13.position.y, Start13.position.z);
		}

        if (GlobalData.LevelNo == 15)
        {
            timeLeft = 200f;
            Level15.SetActive(true);
            localRoataion = Start15.rotation;
            transform.localRotation = localRoataion;
            transform.position = new Vector3(Start15.position.x, Start15.position.y, Start15.position.z);
        }

       

    }


    // Update is called once per frame
    void Update () {

        // Time.deltaTime is 0 while timeScale is 0, so the countdown stops during a pause and
        // after Crash.
        timeLeft -= Time.deltaTime;
        float shownTime = timeLeft - Time.deltaTime;
       
        // The cast happens before the division, so minutes is a whole number. For 75.5 seconds it
        // gives 1, and shownTime % 60 gives "15.50", so the timer shows "1:15.50".
        string minutes = ((int)shownTime / 60).ToString();
        string seconds = (shownTime % 60).ToString("f2");

        TimerText.text = minutes + ":" + seconds;

        // Running out of time takes the same failure path as a hard crash, once.
        if (timeLeft <= 0 && !isTimeUp)
        {
            isTimeUp = true;
            StartCoroutine(Crash());
        }

    }

	/// <summary>
	/// Objects tagged "BOX" are hidden on contact; an object tagged "FinishAll" ends the level
	/// successfully.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "BOX") {
			other.gameObject.SetActive (false);
		}
		if (other.gameObject.tag == "FinishAll") {

			StartCoroutine(Complete());
		}
	}

	/// <summary>
	/// Stops the car audio, waits a tenth of a second of scaled time, then loads scene index 4.
	/// </summary>
	IEnumerator Complete () {
		Car.SoundStop();
		yield return new WaitForSeconds(.1f);
		SceneManager.LoadScene(4); // Loading Complete Scene
	}

	/// <summary>
	/// Any collision, scenery included, counts as a crash when Car.speed is 15 or more; slower
	/// contacts are ignored. The overlay shows at once while Crash waits.
	/// </summary>
	void OnCollisionEnter (Collision collision) {
		if (Car.speed >= 15)	// Checks car speed.
		{
			StartCoroutine (Crash());
			crash_img.SetActive (true);

		}
		
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so a pause during these 2 seconds delays the fail panel.
	/// Afterwards play freezes and the fail panel replaces the crash overlay.
	/// </summary>
	IEnumerator Crash () {
		Car.SoundStop();
		yield return new WaitForSeconds(2f);
        CanvasFaild.SetActive(true);
        Time.timeScale = 0;
        crash_img.SetActive(false);
       
        GlobalData.LateAD = true;

    }







	/// <summary>
	/// Freezes play with timeScale 0 and silences the car; OnContinue undoes both.
	/// </summary>
	public void OnPause(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		GlobalData.LateAD = true;
		Car.SoundStop();
		Time.timeScale = 0;
		CanvasPause.SetActive (true);
	}

	public void OnContinue(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}

		Car.SoundStart();
		Time.timeScale = 1;	
		CanvasPause.SetActive (false);	
	}

	/// <summary>
	/// Time.timeScale is static and survives scene loads, so it is set back to 1 before the current
	/// scene reloads; otherwise the reloaded level would start frozen.
	/// </summary>
	public void Onretry(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		Time.timeScale = 1;	
		Application.LoadLevel(Application.loadedLevel);
	}


	public void OnMore(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}

	public void OnHome(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		// Same reset as in Onretry, before loading scene index 0.
		Time.timeScale = 1;

        SceneManager.LoadScene(0);
    }


	public void OnLevel(){
		
		if (GlobalData.isSound) {
			Sound.Play ();
		}
		Time.timeScale = 1;

        SceneManager.LoadScene(1);
    }



	
	/// <summary>
	/// Plays the horn once on the shared source without replacing its clip, whatever
	/// GlobalData.isSound is.
	/// </summary>
	public void OnHorn(){
		Sound.PlayOneShot(HornSound, 1.0f);
	}



	/// <summary>
	/// Toggles GlobalData.isForward and shows the matching sprite. Only the switch back to forward
	/// sets GlobalData.LateAD.
	/// </summary>
	public void OnControll(){
		
		if (GlobalData.isSound) {
			Sound.Play ();
		}

		if (GlobalData.isForward) {
			GlobalData.isForward = false;
			BtnControll.GetComponent<Image>().sprite = ImgRevers;
		}else if (!GlobalData.isForward) {
			GlobalData.isForward = true;
			BtnControll.GetComponent<Image>().sprite = ImgForward;
			GlobalData.LateAD = true;
		}
	}

}
