// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): only the members that the game's scripts call. Not Unity; the frame driver
// that calls the scripts is Engine (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Prefabs are kept as inactive objects of the scene; the copy comes out active at the given
		// place, and references inside the copied hierarchy point at the copy, as in Unity.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object> ();
			GameObject copy = original.Copy (map);
			foreach (Component c in map.Values.OfType<Component> ())
				foreach (FieldInfo f in c.GetType ().GetFields ())
					if (f.GetValue (c) is object v && map.ContainsKey (v))
						f.SetValue (c, map [v]);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive (true);
			return copy;
		}

		public static void Destroy (Object obj)
		{
			// Only a GameObject can be passed here, because a component fails this cast; Unity's
			// Destroy also removes a single component. The object also goes at once here, where
			// Unity waits until the end of the frame.
			GameObject g = (GameObject)obj;
			g.SetActive (false);
			Engine.objects.Remove (g);
			Engine.pending.RemoveAll (p => p.owner.gameObject == g);
		}

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.Active ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is Behaviour b && activeInHierarchy)
				b.Call ("OnEnable");
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Propagate (value);
		}

		void Propagate (bool on)
		{
			foreach (Behaviour b in components.OfType<Behaviour> ().Where (b => b.enabled).ToList ()) {
				if (!on)
					Engine.pending.RemoveAll (p => p.owner == b && p.routine != null);
				b.Call (on ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf)
					child.gameObject.Propagate (on);
		}

		internal GameObject Copy (Dictionary<object, object> map)
		{
			// The copy keeps the original's name, where Unity appends "(Clone)", so counting
			// objects by name counts copies together with their prefab.
			var copy = new GameObject (name) { tag = tag };
			map [this] = copy;
			map [transform] = copy.transform;
			foreach (Component c in components.Where (c => c != transform)) {
				Component k = (Component)c.Clone ();
				k.gameObject = copy;
				copy.components.Add (k);
				map [c] = k;
			}
			foreach (Transform child in transform.children) {
				GameObject g = child.gameObject.Copy (map);
				g.transform.SetParent (copy.transform);
				g.transform.position = child.position;
				g.transform.rotation = child.rotation;
				g.activeSelf = child.gameObject.activeSelf;
			}
			copy.activeSelf = false;
			return copy;
		}

		public static GameObject Find (string name)
		{
			return Engine.Active ().FirstOrDefault (g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Active ().Where (g => g.tag == tag).ToArray ();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName, object value)
		{
			// A message that no component handles is dropped without a word, whereas Unity's
			// SendMessage by default logs an error.
			foreach (Component c in gameObject.components.ToList ())
				c.Call (methodName, value);
		}

		internal object Clone ()
		{
			return MemberwiseClone ();
		}

		// Calls a script's message method (public or not) by name, as the engine does; an exception
		// is logged and the frame goes on.
		internal object Call (string method, params object[] args)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try {
				return m.Invoke (this, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log ("Exception in " + GetType ().Name + "." + method + ": " + e.InnerException);
				return null;
			}
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform> ();

		/// <summary>
		/// There is no scale, so positions combine only the parent's rotation and offset, where
		/// Unity's also apply the parent's scale.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform newParent)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
			position = p;
			rotation = r;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject.activeInHierarchy)
					Call (value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			Engine.pending.Add (new Engine.Pending { owner = this, method = methodName, due = Time.time + time, repeat = -1 });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.pending.Add (new Engine.Pending { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.pending.RemoveAll (p => p.owner == this && p.method == methodName);
		}

		public void StartCoroutine (string methodName)
		{
			StartCoroutine ((IEnumerator)Call (methodName));
		}

		// Runs to the first yield at once; the rest runs on Engine's frames.
		public void StartCoroutine (IEnumerator routine)
		{
			new Engine.Pending { owner = this, routine = routine }.Resume ();
		}

		public void StopAllCoroutines ()
		{
			Engine.pending.RemoveAll (p => p.owner == this && p.routine != null);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component, unlike Unity, which
		/// adds it.
		/// </summary>
		public RequireComponent (Type type)
		{
		}
	}
}
