using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Does the part of Unity's event system: the pointer handlers that a command queued are handed
/// to the UI from this Update, made first in the scene, so they run after the frame's physics and
/// before the scripts' Updates.
/// </summary>
public class EventSystem : MonoBehaviour
{
	readonly List<UnityAction> queued = new List<UnityAction>();

	public void Queue(UnityAction handler)
	{
		queued.Add(handler);
	}

	void Update()
	{
		UnityAction[] handlers = queued.ToArray();
		queued.Clear();
		foreach (UnityAction handler in handlers) {
			handler();
		}
	}
}
