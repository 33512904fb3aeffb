// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events): Text, Image, Button and
// Slider with only the members that the game's scripts call; nothing is drawn.
using System;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action calls;

		public void AddListener (Action call)
		{
			calls += call;
		}

		public void Invoke ()
		{
			calls?.Invoke ();
		}
	}

	public class UnityEvent<T>
	{
		Action<T> calls;

		public void AddListener (Action<T> call)
		{
			calls += call;
		}

		public void Invoke (T value)
		{
			calls?.Invoke (value);
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public readonly UnityEvent onClick = new UnityEvent ();
		public Image image { get { return GetComponent<Image> (); } }
	}

	public class Slider : Behaviour
	{
		float current;
		public readonly UnityEvent<float> onValueChanged = new UnityEvent<float> ();

		public float value {
			get { return current; }
			set {
				if (current == value)
					return;
				current = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}
