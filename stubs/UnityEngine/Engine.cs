// Stand-in for the Unity engine's runtime: a small frame driver of its own (Engine, not a Unity API)
// with the scene list, Start/Update, Invoke and coroutines on scaled time and scene loads at the end of
// a frame; Time, the scene manager, Application, PlayerPrefs (kept in a plain file), Debug, Input, sound
// (reported only), Screen, and sphere-collider physics. Not Unity: nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, repeat;

			public void Run ()
			{
				if (routine != null) {
					Resume ();
				} else if (repeat < 0) {
					pending.Remove (this);
					owner.Call (method);
				} else {
					due = Time.time + repeat;
					owner.Call (method);
				}
			}

			public void Resume ()
			{
				pending.Remove (this);
				if (!routine.MoveNext ())
					return;
				due = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
				pending.Add (this);
			}
		}

		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Pending> pending = new List<Pending> ();
		static readonly List<Action> nextFrame = new List<Action> ();
		static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string> ();
		static readonly Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action> ();
		static int sceneToLoad = -1;

		public static int loadedScene { get; private set; }
		public static bool quit;

		public static void AddScene (int buildIndex, string name, Action build)
		{
			sceneNames [buildIndex] = name;
			sceneBuilders [buildIndex] = build;
		}

		internal static IEnumerable<GameObject> Active ()
		{
			return objects.Where (g => g.activeInHierarchy);
		}

		// For stand-ins outside the scene (the ad SDK): runs the action at the start of the next frame.
		public static void Later (Action action)
		{
			nextFrame.Add (action);
		}

		internal static void RequestLoad (int buildIndex)
		{
			sceneToLoad = buildIndex;
		}

		internal static void RequestLoad (string name)
		{
			sceneToLoad = sceneNames.First (s => s.Value == name).Key;
		}

		// Unloads the scene (its active objects get OnDisable) and builds the one at buildIndex.
		public static void Load (int buildIndex)
		{
			foreach (GameObject g in objects.Where (g => g.transform.parent == null).ToList ())
				g.SetActive (false);
			objects.Clear ();
			pending.Clear ();
			Physics.touching.Clear ();
			sceneToLoad = -1;
			loadedScene = buildIndex;
			sceneBuilders [buildIndex] ();
		}

		public static void Step (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Action a in nextFrame.ToList ()) {
				nextFrame.Remove (a);
				a ();
			}
			List<MonoBehaviour> scripts = Active ().SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour s in scripts.Where (s => !s.started && s.enabled)) {
				s.started = true;
				s.Call ("Start");
			}
			Physics.Step ();
			foreach (MonoBehaviour s in scripts)
				if (s.started && s.enabled && s.gameObject.activeInHierarchy)
					s.Call ("Update");
			foreach (Pending p in pending.ToList ())
				if (pending.Contains (p) && Time.time >= p.due)
					p.Run ();
			Input.released.Clear ();
			if (sceneToLoad >= 0)
				Load (sceneToLoad);
		}

		// Steps frames of 1/30 s until that much game time (unscaled) has passed.
		public static void Run (float seconds)
		{
			for (float t = 0; t < seconds - 0.001f && !quit; t += 1f / 30)
				Step (1f / 30);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time;
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.RequestLoad (index);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		static string file;
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		// Not a Unity API: keeps the values in that file (read now, written on every change), or
		// only in memory when path is null; either way starts from what the file holds.
		public static void Open (string path)
		{
			file = path;
			values.Clear ();
			if (path != null && File.Exists (path))
				foreach (string line in File.ReadAllLines (path))
					values [line.Split ('=') [0]] = int.Parse (line.Split ('=') [1]);
		}

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out int v) ? v : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			if (file != null)
				File.WriteAllLines (file, values.Select (kv => kv.Key + "=" + kv.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public enum KeyCode
	{
		F
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();

		// Not a Unity API: the key counts as released until the end of the next frame.
		public static void Release (KeyCode key)
		{
			released.Add (key);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return released.Contains (key);
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Debug.Log ("Sound: " + clip.name);
		}
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision (GameObject other)
		{
			gameObject = other;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	// Colliders are spheres: a frame sends OnTriggerEnter (when either is a trigger) or
	// OnCollisionEnter to both objects when two active ones begin to overlap.
	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		static List<Collider> Colliders ()
		{
			return Engine.Active ().SelectMany (g => g.components).OfType<Collider> ().ToList ();
		}

		internal static void Step ()
		{
			List<Collider> all = Colliders ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if (Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger) {
						a.SendMessage ("OnTriggerEnter", b);
						b.SendMessage ("OnTriggerEnter", a);
					} else {
						a.SendMessage ("OnCollisionEnter", new Collision (b.gameObject));
						b.SendMessage ("OnCollisionEnter", new Collision (a.gameObject));
					}
				}
			touching.Clear ();
			touching.UnionWith (now);
		}

		// The nearest active collider along the ray; one that holds the origin is not seen.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider c in Colliders ()) {
				Vector3 toCenter = c.transform.position - origin;
				float along = Vector3.Dot (toCenter, d);
				float missSquared = Vector3.Dot (toCenter, toCenter) - along * along;
				if (along < 0 || missSquared > c.radius * c.radius || toCenter.magnitude < c.radius)
					continue;
				float distance = along - (float)Math.Sqrt (c.radius * c.radius - missSquared);
				if (hit.collider == null || distance < hit.distance)
					hit = new RaycastHit { collider = c, distance = distance };
			}
			return hit.collider != null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex)
		{
			Engine.RequestLoad (sceneBuildIndex);
		}

		public static void LoadScene (string sceneName)
		{
			Engine.RequestLoad (sceneName);
		}
	}
}

namespace UnityEngine.Advertisements
{
}
