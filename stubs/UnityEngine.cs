// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that the
// scripts in src/ call, each doing its plain part, and the few host members (marked "host") that
// example/ needs to do the engine's part. No rendering, physics or real audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component> ();

		// host
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T) {
					return (T)component;
				}
			}
			return null;
		}

		// host
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		// host: calls the method of that name, public or not, as the engine does.
		public void SendMessage (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
				return;
			}
			method.Invoke (this, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}

	public class MonoBehaviour : Component {
		// Each running coroutine, with the Time.time at which it goes on.
		Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float> ();

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines[routine] = Time.time + (wait == null ? 0 : wait.seconds);
			}
		}

		// host: a scene that is dropped drops its coroutines.
		public void StopAllCoroutines () {
			routines.Clear ();
		}

		// host: one frame of step seconds.
		public void Step (float step) {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			SendMessage ("Update", null);
			foreach (IEnumerator routine in new List<IEnumerator> (routines.Keys)) {
				if (routines.ContainsKey (routine) && routines[routine] <= Time.time) {
					routines.Remove (routine);
					StartCoroutine (routine);
				}
			}
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		// Nothing here has a parent, so local and world rotation are one.
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
	}

	public class AudioClip : Object {
	}

	public class Sprite : Object {
	}

	// Sound is a device here: the source says what it plays and what it stops.
	public class AudioSource : Component {
		public AudioClip clip;
		bool playing;

		public void Play () {
			playing = true;
			Console.WriteLine ("sound: " + clip.name);
		}

		public void Stop () {
			if (playing) {
				Console.WriteLine ("sound stops: " + clip.name);
			}
			playing = false;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class Collider : Component {
	}

	public class Collision {
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	// Kept in memory.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		// host
		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Application {
		// The build index loaded last.
		public static int loadedLevel;

		// No browser here.
		public static void OpenURL (string url) {
			Console.WriteLine ("open: " + url);
		}

		public static void LoadLevel (int index) {
			SceneManagement.SceneManager.LoadScene (index);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// host: builds the scene of a build index.
		public static Action<int> loader;

		public static void LoadScene (int sceneBuildIndex) {
			Application.loadedLevel = sceneBuildIndex;
			loader (sceneBuildIndex);
		}
	}
}

namespace UnityEngine.UI {

	public class Button : Component {
		public bool interactable = true;
	}

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}
