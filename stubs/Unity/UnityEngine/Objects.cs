// Stand-in for the engine's objects, components and behaviours: a plain replacement so the game's scripts run; not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static int ids;
		internal int id = ++ids;
		internal bool destroyed;
		public virtual string name { get; set; } = "";

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Copy(original, position, rotation); }
		public static void Destroy(Object obj) { if (obj != null) Host.doomed.Add(obj); }

		internal Object Clone() { var o = (Object)MemberwiseClone(); o.id = ++ids; return o; }

		public static bool operator ==(Object a, Object b) {
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool asset;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !asset && !destroyed && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			// No OnEnable or OnDisable is sent; Unity calls them on the object's behaviours when
			// it is activated or deactivated.
			if (value) Host.Wake(this); else Host.StopInactive();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (Host.loaded && activeInHierarchy) Host.WakeOne(this);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			var found = new List<T>();
			Collect(transform, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, bool all, List<T> found) {
			if (!all && !t.gameObject.activeInHierarchy) return;
			foreach (var c in t.gameObject.components) if (c is T x) found.Add(x);
			foreach (var child in t.children) Collect(child, all, found);
		}
		public T GetComponentInChildren<T>() {
			var all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		/// <summary>
		/// A missing receiver is skipped silently; Unity's default RequireReceiver logs an error
		/// when no component has the method.
		/// </summary>
		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true); }

		public static GameObject Find(string name) {
			// Only an exact name matches; Unity also accepts a path of names joined by slashes.
			return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Host.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }

		// Called on a fresh copy made by Instantiate, to give it state of its own.
		internal virtual void Copied() {}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, begun;

		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { routine = routine, owner = this };
			c.Step();
			if (!c.done) Host.routines.Add(c);
			return c;
		}

		public void Invoke(string methodName, float time) {
			Host.invokes.Add(new Host.Call { target = this, method = methodName, due = Host.now + time });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {}

	public sealed class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal int frame;
		internal double time;
		internal Coroutine wait;

		internal bool Ready { get { return Host.frame >= frame && Host.now >= time - 1e-6 && (wait == null || wait.done); } }

		// Runs the routine to its next yield and notes what it waits for.
		internal void Step() {
			try {
				if (!routine.MoveNext()) { done = true; return; }
			} catch (Exception e) {
				Debug.LogException(e);
				done = true;
				return;
			}
			object y = routine.Current;
			// Any yield other than WaitForSeconds or a Coroutine resumes in the next frame,
			// WaitForEndOfFrame included; Unity resumes WaitForEndOfFrame at the end of the same
			// frame.
			frame = Host.frame + 1;
			time = y is WaitForSeconds w ? Host.now + w.seconds : 0;
			wait = y as Coroutine;
		}
	}
}
