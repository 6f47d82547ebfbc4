// Stand-in for the Unity engine's scene, objects and script lifecycle: not Unity, only what the
// game's scripts call, run one frame at a time by the host through Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	/// <summary>The host's side: the loaded scene's objects, running coroutines and the frame loop.</summary>
	public static class Engine {
		/// <summary>Unscaled seconds a frame.</summary>
		public const float step = 0.05f;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static int frame;

		/// <summary>Runs frames: Awake, Start, Update, coroutines, then a scene load asked for.</summary>
		public static void Frame (int count = 1) {
			for (int n = 0; n < count; n++) {
				frame++;
				Time.deltaTime = step * Time.timeScale;
				Time.now += Time.deltaTime;
				List<Behaviour> live = Live ();
				foreach (Behaviour b in live) {
					// Awake runs here, on the next frame. Unity calls Awake at once, when the
					// object is loaded or instantiated or a component is added to an active
					// object.
					if (!b.awoken) { b.awoken = true; b.OnAwake (); }
				}
				foreach (Behaviour b in live) {
					if (!b.started && b.enabled && b.gameObject.activeInHierarchy && b is MonoBehaviour m) { b.started = true; m.Call ("Start"); }
				}
				foreach (Behaviour b in Live ()) {
					if (b.started && b.enabled && b.gameObject.activeInHierarchy) ((MonoBehaviour)b).Call ("Update");
				}
				foreach (Coroutine c in routines.ToArray ()) {
					// Coroutines end here only when their object is destroyed. Unity also stops
					// them when the object is deactivated.
					if (c.owner.gameObject.destroyed) routines.Remove (c);
					else if (!c.done && c.frame < frame && Time.now + 1e-9 >= c.until) c.Step ();
				}
				SceneManagement.SceneManager.EndFrame ();
			}
		}

		static List<Behaviour> Live () {
			List<Behaviour> live = new List<Behaviour> ();
			foreach (GameObject o in objects.ToArray ()) {
				if (o.activeInHierarchy) foreach (Component c in o.components) if (c is Behaviour b) live.Add (b);
			}
			return live;
		}
	}

	public class Object {
		public string name { get; set; }

		public static T Instantiate<T> (T original) where T : Object {
			GameObject copy = Copy (original as GameObject, null);
			copy.name = original.name + "(Clone)";
			return copy as T;
		}

		static GameObject Copy (GameObject from, Transform parent) {
			GameObject to = new GameObject (from.name) { tag = from.tag };
			to.SetActive (from.activeSelf);
			to.transform.position = from.transform.position;
			to.transform.parent = parent;
			foreach (Component c in from.components) {
				if (c is Transform) continue;
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = to;
				if (k is Behaviour b) b.awoken = b.started = false;
				to.components.Add (k);
			}
			foreach (Transform child in from.transform.children) Copy (child.gameObject, to.transform);
			return to;
		}

		/// <summary>Takes a component off its object, or an object out of its parent and the scene.</summary>
		public static void Destroy (Object obj) {
			// This takes effect at once. Unity destroys the object only after the current frame's
			// Update loop.
			if (obj is Component c) {
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject o = (GameObject)obj;
			o.transform.parent = null;
			Gone (o);
		}

		static void Gone (GameObject o) {
			o.destroyed = true;
			Engine.objects.Remove (o);
			foreach (Transform child in o.transform.children) Gone (child.gameObject);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) if (c is T t) return t;
			return default (T);
		}

		/// <summary>Calls the method of that name, private ones too, on each script of the object.</summary>
		public void SendMessage (string methodName, object value = null) {
			// A name that no script has is ignored without a word. Unity's SendMessage logs an
			// error by default when nothing receives the message.
			foreach (Component c in components.ToArray ()) if (c is MonoBehaviour m) m.Call (methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken, started;

		internal virtual void OnAwake () {
		}
	}

	public class MonoBehaviour : Behaviour {
		internal override void OnAwake () {
			Call ("Awake");
		}

		internal void Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add (c);
			c.Step ();
			return c;
		}

		public void StopAllCoroutines () {
			foreach (Coroutine c in Engine.routines.FindAll (c => c.owner == this)) c.done = true;
			Engine.routines.RemoveAll (c => c.owner == this);
		}

		public static void print (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>`yield return null` resumes next frame, WaitForSeconds once scaled time has passed.</summary>
	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
		internal bool done;

		internal void Step () {
			if (!routine.MoveNext ()) {
				done = true;
				Engine.routines.Remove (this);
				return;
			}
			frame = Engine.frame;
			until = routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
