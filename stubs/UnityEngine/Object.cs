// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): a plain version that lets the game's scripts run on the
// host loop in Engine.cs. Only the members that the scripts and the example call are here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Copies the whole hierarchy; the scripts pass only Quaternion.identity.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position);
		}

		public static void Destroy(Object obj)
		{
			Engine.ScheduleDestroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal GameObject root => transform.parent == null ? this : transform.parent.gameObject.root;
		internal bool inScene => !destroyed && !root.prefab;

		public void SetActive(bool value)
		{
			active = value;
			if (value) {
				Engine.Awaken(this);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			Attach(c);
			Engine.Awaken(this);
			return c;
		}

		/// <summary>This object's and its active children's components of type T.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components) {
				if (c is T t) {
					found.Add(t);
				}
			}
			foreach (Transform child in transform) {
				child.gameObject.Collect(found);
			}
		}

		/// <summary>The first active object in the scene with this name.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.inScene && o.activeInHierarchy);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) {
				Engine.behaviours.Add(b);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>Base of the scripts. Engine.cs sends it its messages by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized]
		internal bool awoken;
		[NonSerialized]
		internal bool started;
	}

	/// <summary>Position, Euler rotation in degrees and scale, relative to the parent.</summary>
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position => parent == null ? localPosition : parent.TransformPoint(localPosition);

		internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			localPosition += Rotate(localEulerAngles, translation);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = Rotate(localEulerAngles, Vector3.Scale(localScale, point)) + localPosition;
			return parent == null ? p : parent.TransformPoint(p);
		}

		/// <summary>Turns v about z, then x, then y, the order in which Euler angles apply.</summary>
		static Vector3 Rotate(Vector3 euler, Vector3 v)
		{
			double z = euler.z * Math.PI / 180, x = euler.x * Math.PI / 180, y = euler.y * Math.PI / 180;
			double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double y2 = y1 * Math.Cos(x) - v.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + v.z * Math.Cos(x);
			double x3 = x1 * Math.Cos(y) + z2 * Math.Sin(y), z3 = -x1 * Math.Sin(y) + z2 * Math.Cos(y);
			return new Vector3((float)x3, (float)y2, (float)z3);
		}
	}
}
