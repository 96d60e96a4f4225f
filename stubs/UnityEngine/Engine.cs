// Stand-in for the Unity engine's player loop. Unity itself cannot be had here: this plain host
// runs the scripts frame by frame and sends their messages by name, as the engine does. Engine is
// the host's side of it (not a Unity type): the example builds a scene, then calls Frame.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float FrameTime = 1f / 60f;
		internal const float FixedStep = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loaded;
		static double fixedTime;
		static double time;
		internal static float frameDelta;

		/// <summary>Empties the scene and sets time, input and the host's records back.</summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			destroys.Clear();
			Simulation.contacts.Clear();
			loaded = false;
			fixedTime = 0;
			time = 0;
			Time.timeScale = 1f;
			Input.Clear();
			AudioSource.played.Clear();
			Application.openedURLs.Clear();
			Screen.orientation = ScreenOrientation.LandscapeLeft;
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
		}

		/// <summary>Takes an object and its children out of the scene: it gets no messages and is
		/// only copied by Instantiate.</summary>
		public static void MakePrefab(GameObject original)
		{
			original.prefab = true;
		}

		public static void Press(KeyCode key)
		{
			Input.Press(key, true);
		}

		public static void Release(KeyCode key)
		{
			Input.Press(key, false);
		}

		/// <summary>One frame of 1/60 s: Start for new behaviours, the fixed steps with physics
		/// that the scaled time calls for, Update, then the destroys that are due.</summary>
		public static void Frame()
		{
			if (!loaded) {
				loaded = true;
				foreach (GameObject o in objects.ToArray()) {
					Awaken(o);
				}
			}
			Input.NextFrame();
			frameDelta = FrameTime * Time.timeScale;
			RunStarts();
			fixedTime += frameDelta;
			while (fixedTime >= FixedStep - 1e-6) {
				fixedTime -= FixedStep;
				RunStarts();
				Time.inFixedStep = true;
				Send("FixedUpdate");
				Simulation.Step();
				Time.inFixedStep = false;
			}
			RunStarts();
			Send("Update");
			time += frameDelta;
			foreach (KeyValuePair<Object, double> d in destroys.ToArray()) {
				if (d.Value <= time + 1e-6) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
		}

		internal static void Awaken(GameObject o)
		{
			if (!loaded || !o.inScene) {
				return;
			}
			foreach (MonoBehaviour b in o.GetComponentsInChildren<MonoBehaviour>()) {
				if (!b.awoken) {
					b.awoken = true;
					Invoke(b, "Awake", null);
				}
			}
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (!b.started && b.awoken && Receives(b)) {
					b.started = true;
					Invoke(b, "Start", null);
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.started && Receives(b)) {
					Invoke(b, message, null);
				}
			}
		}

		internal static void SendCollision(GameObject to, string message, Collision collision)
		{
			foreach (Component c in to.components.ToArray()) {
				if (c is MonoBehaviour b && Receives(b)) {
					Invoke(b, message, collision);
				}
			}
		}

		static bool Receives(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		static void Invoke(MonoBehaviour b, string message, Collision collision)
		{
			Type type = b.GetType();
			string key = type.FullName + "." + message;
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				Type[] parameters = message.StartsWith("OnCollision") ? new[] { typeof(Collision) } : Type.EmptyTypes;
				method = type.GetMethod(message, flags, null, parameters, null);
				methods[key] = method;
			}
			try {
				method?.Invoke(b, collision == null ? null : new object[] { collision });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static GameObject Clone(GameObject original, Vector3 position)
		{
			GameObject copy = CopyTree(original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			Awaken(copy);
			return copy;
		}

		/// <summary>Copies each component's serialized state: every field of the engine's own
		/// components, and the public fields of scripts, as Unity serializes them.</summary>
		static GameObject CopyTree(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				if (c is Transform) {
					continue;
				}
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || t.Assembly == typeof(Engine).Assembly)) {
							f.SetValue(n, f.GetValue(c));
						}
					}
				}
				copy.Attach(n);
			}
			foreach (Transform child in original.transform) {
				CopyTree(child.gameObject, copy.transform);
			}
			return copy;
		}

		/// <summary>Due at the end of the frame in which game time has passed t seconds.</summary>
		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) {
				return;
			}
			if (!(obj is GameObject o)) {
				obj.destroyed = true;
				return;
			}
			List<GameObject> tree = new List<GameObject>();
			Collect(o, tree);
			foreach (GameObject g in tree) {
				foreach (Component c in g.components.ToArray()) {
					if (c is MonoBehaviour b && b.awoken) {
						Invoke(b, "OnDestroy", null);
					}
				}
			}
			foreach (GameObject g in tree) {
				g.destroyed = true;
				objects.Remove(g);
				foreach (Component c in g.components) {
					c.destroyed = true;
					if (c is MonoBehaviour b) {
						behaviours.Remove(b);
					}
				}
			}
			o.transform.parent = null;
		}

		static void Collect(GameObject o, List<GameObject> tree)
		{
			tree.Add(o);
			foreach (Transform child in o.transform) {
				Collect(child.gameObject, tree);
			}
		}
	}
}
