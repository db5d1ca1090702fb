/*
 * Handles the start screen. Start sets GlobalData.LateAD, OnPlay loads scene index 1, and OnMore
 * opens an external store page; both handlers give an optional click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainScript : MonoBehaviour {

	public AudioSource Sound;


	// Use this for initialization
	void Start () {
		GlobalData.LateAD = true;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	public void OnPlay(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}

        SceneManager.LoadScene(1);
    }



	public void OnMore(){

		if (GlobalData.isSound) {
			Sound.Play ();
		}
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
}
