// A stand-in for the third-party vehicle controller on the bus, which no registry serves: no
// physics here. speed is what the vehicle's physics would measure, and the host sets it; the
// engine sound is an AudioSource that the car holds.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public float speed;
	public AudioSource engineSound;

	public void SoundStop () {
		engineSound.Stop ();
	}

	public void SoundStart () {
		engineSound.Play ();
	}
}
