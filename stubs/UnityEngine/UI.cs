// Stand-in for Unity's UI (UnityEngine.UI Text, Button, Image, RawImage, and the UnityEvent of a
// button's onClick): they hold what the scripts set. Nothing is drawn; the host reads them.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners) {
				call();
			}
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public UnityEvent onClick = new UnityEvent();
	}

	public class Image : Behaviour
	{
		public Material material = new Material();
	}

	public class RawImage : Behaviour
	{
		public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
