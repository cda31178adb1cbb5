// Stand-in for the Unity engine, which can't be had here: its objects, components and transforms,
// with only the members that the game's scripts and the host call, behaving as Unity does where they rely on it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static void Destroy (Object o) {
			// This stub removes the object at once, unlike Unity, which waits until the end of the
			// current frame.
			DestroyImmediate (o);
		}

		public static void DestroyImmediate (Object o) {
			if (!o) {
				return;
			}
			o.destroyed = true;
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform) {
					Destroy (child.gameObject);
				}
				foreach (Component c in go.GetComponents<Component> ()) {
					Destroy (c);
				}
				go.transform.parent = null;
				GameObject.all.Remove (go);
			} else {
				Component c = (Component)o;
				c.gameObject.components.Remove (c);
				if (c is MonoBehaviour) {
					((MonoBehaviour)c).Call ("OnDestroy");
				}
			}
		}

		/// <summary>
		/// This stub accepts only a GameObject, so a component gives an invalid cast, unlike Unity,
		/// which keeps the component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) {
			((GameObject)o).kept = true;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.Prepend (g.transform)).OfType<T> ().ToArray ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			all.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			// This stub only sets the flag and calls no OnEnable or OnDisable, unlike Unity.
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this, name = name };
			components.Add (c);
			return c;
		}

		// Calls the method on every script of this object that has it, as Unity delivers a message.
		public void SendMessage (string methodName, params object[] value) {
			// In this stub a message with no receiver passes silently, while Unity by default logs
			// an error.
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				script.Call (methodName, value);
			}
		}

		public static GameObject Find (string name) {
			// This stub matches only an exact name; Unity also accepts a path with slashes.
			return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Application.routines.Add (c);
			c.Step ();
			return c;
		}

		// Unity calls the scripts' private Awake, Start, Update and OnDestroy by name; an exception is printed and the game goes on.
		internal void Call (string method, params object[] args) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;

		internal void Step () {
			bool more = false;
			try {
				more = owner && routine.MoveNext ();
			} catch (System.Exception e) {
				Debug.Log (e);
			}
			if (!more) {
				Application.routines.Remove (this);
				return;
			}
			WaitForSeconds w = routine.Current as WaitForSeconds;
			wait = w == null ? 0 : w.seconds;
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component, IEnumerable {
		Transform p;
		List<Transform> children = new List<Transform> ();
		Vector3 angles;
		public Vector3 localPosition;

		// Like Unity, setting the parent keeps the object where it stands in the world.
		public Transform parent {
			get { return p; }
			set {
				Vector3 world = position;
				if (p != null) {
					p.children.Remove (this);
				}
				p = value;
				if (p != null) {
					p.children.Add (this);
				}
				position = world;
			}
		}

		public Vector3 position {
			// This stub ignores the parent's rotation and scale, unlike Unity, where they shape
			// the world position.
			get { return p == null ? localPosition : p.position + localPosition; }
			set { localPosition = p == null ? value : value - p.position; }
		}

		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		static float Wrap (float degrees) {
			return (degrees % 360 + 360) % 360;
		}

		public void Rotate (float x, float y, float z) {
			localEulerAngles += new Vector3 (x, y, z);
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			double toDegrees = 180 / System.Math.PI;
			localEulerAngles = new Vector3 ((float)(-System.Math.Atan2 (d.y, System.Math.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees), (float)(System.Math.Atan2 (d.x, d.z) * toDegrees), 0);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}
}
