// Stand-in for the engine's player loop, driven by the host program and tests: a plain replacement so the game's scripts run; not the engine.
// Objects wake, start and update in the order they were made (components in the order they were added).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public static float frameTime = 1 / 30f;
		public static bool quit;
		public static string dataPath;
		public static float mouseDeltaY;
		public static List<string> log = new List<string>();
		public static List<AudioClip> played = new List<AudioClip>();

		internal class Call { public Component target; public string method; public double due; }
		internal class ClipEvent { public Animator animator; public int hash; public string method; public float delay; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Call> invokes = new List<Call>(), animationCalls = new List<Call>();
		internal static List<ClipEvent> clipEvents = new List<ClipEvent>();
		static List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		internal static bool loaded;
		internal static int frame;
		internal static double now;

		internal static bool mouseDown, mouseHeld;
		internal static float mouseY = 960;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		static GameObject pressed;
		static bool pressPending, releasePending;

		public static void LoadScene() {
			loaded = true;
			foreach (var g in objects.ToArray()) if (g.activeInHierarchy) WakeOne(g);
		}

		// Takes go and its children out of the scene, like a prefab; with a path, Resources.Load(path) returns it.
		public static void Asset(GameObject go, string resourcePath = null) {
			go.transform.SetParent(null);
			go.asset = true;
			if (resourcePath != null) Resources.loaded[resourcePath] = go;
		}

		public static void Press(GameObject target) { pressed = target; pressPending = true; }
		public static void Release() { releasePending = true; }
		public static void PressKey(KeyCode k) { keysPressed.Add(k); }

		public static void AddAnimationEvent(Animator animator, string trigger, string method, float delay) {
			clipEvents.Add(new ClipEvent { animator = animator, hash = Animator.StringToHash(trigger), method = method, delay = delay });
		}

		public static void Run(float seconds) {
			double end = now + seconds;
			while (now < end - 1e-6) Frame();
		}

		public static void Frame() {
			frame++;
			StartAll();

			mouseDown = pressPending;
			mouseHeld |= pressPending;
			mouseY += mouseDeltaY;
			keysDown = keysPressed;
			keysPressed = new HashSet<KeyCode>();
			GameObject target = pressed;
			// The press goes straight to the object the host named, with no ray cast from the
			// cursor, unlike Unity, which sends OnMouseDown to the collider under the mouse.
			if (target != null && pressPending) Send(target, "OnMouseDown", null, false);
			if (releasePending) {
				mouseHeld = false;
				if (target != null) Send(target, "OnMouseUp", null, false);
			}
			pressPending = releasePending = false;

			foreach (var g in objects.ToArray())
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour b && b.begun && b.enabled && !b.destroyed && g.activeInHierarchy) Invoke(b, "Update", null, false);

			foreach (var c in Due(invokes)) Invoke(c.target, c.method, null, false);

			foreach (var c in routines.ToArray()) {
				if (c.done) continue;
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.Ready) c.Step();
			}
			routines.RemoveAll(c => c.done);

			foreach (var c in Due(animationCalls)) c.target.gameObject.SendMessage(c.method);

			// Trigger contacts are found here, after Update and the coroutines, and need no
			// Rigidbody; Unity finds them in its physics step before Update and needs a Rigidbody
			// on one side of the pair.
			Triggers();

			foreach (var o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			now += frameTime;
			mouseDown = false;
			keysDown.Clear();
		}

		// Empties the scene and every engine state, for a fresh start.
		public static void Reset() {
			objects.Clear(); doomed.Clear(); routines.Clear(); invokes.Clear(); animationCalls.Clear(); clipEvents.Clear();
			toStart.Clear(); overlaps.Clear(); keysDown.Clear(); keysPressed.Clear(); log.Clear(); played.Clear();
			Resources.loaded.Clear();
			PlayerPrefs.values = null;
			loaded = quit = mouseDown = mouseHeld = pressPending = releasePending = false;
			pressed = null;
			frame = 0;
			now = 0;
			frameTime = 1 / 30f;
			mouseDeltaY = 0;
			mouseY = 960;
		}

		internal static void Print(string line) {
			Console.Out.WriteLine(line);
			log.Add(line);
		}

		static IEnumerable<Call> Due(List<Call> calls) {
			var due = calls.Where(c => c.due <= now + 1e-6).OrderBy(c => c.due).ToList();
			calls.RemoveAll(due.Contains);
			return due.Where(c => c.target != null);
		}

		internal static void Wake(GameObject g) {
			if (!loaded || !g.activeInHierarchy) return;
			WakeOne(g);
			foreach (var t in g.transform.children.ToArray()) Wake(t.gameObject);
		}

		internal static void WakeOne(GameObject g) {
			foreach (var c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.awoken && g.activeInHierarchy) {
					b.awoken = true;
					toStart.Add(b);
					// Only Awake is sent: OnEnable, which Unity calls right after Awake on an
					// enabled behaviour, is never called in this stub.
					Invoke(b, "Awake", null, false);
				}
		}

		// Start, before its first Update, for each woken behaviour whose object is active and which is enabled.
		static void StartAll() {
			for (bool again = true; again; ) {
				again = false;
				foreach (var b in toStart.ToArray())
					if (b.destroyed) toStart.Remove(b);
					else if (b.enabled && b.gameObject.activeInHierarchy) {
						toStart.Remove(b);
						b.begun = again = true;
						if (Invoke(b, "Start", null, false) is IEnumerator e) b.StartCoroutine(e);
					}
			}
		}

		internal static void StopInactive() {
			foreach (var c in routines) if (c.owner == null || !c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		internal static void Send(GameObject g, string method, object value, bool hasArg) {
			if (!g.activeInHierarchy) return;
			foreach (var c in g.components.ToArray()) if (c is MonoBehaviour) Invoke(c, method, value, hasArg);
		}

		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		// A method of any visibility, also inherited, with no parameter or one (the one wanted first).
		static MethodInfo Method(Type type, string name, bool hasArg) {
			if (methods.TryGetValue((type, name, hasArg), out MethodInfo found)) return found;
			for (Type t = type; t != null; t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					int n = m.Name == name ? m.GetParameters().Length : 2;
					if (n == (hasArg ? 1 : 0)) return methods[(type, name, hasArg)] = m;
					if (n <= 1 && found == null) found = m;
				}
			return methods[(type, name, hasArg)] = found;
		}

		// Calls the method if the component has it; an exception is logged and the game goes on.
		static object Invoke(Component c, string name, object value, bool hasArg) {
			MethodInfo m = Method(c.GetType(), name, hasArg);
			if (m == null) return null;
			var ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1) {
				Type p = ps[0].ParameterType;
				object a = hasArg ? value : null;
				if (a == null && p.IsValueType) a = Activator.CreateInstance(p);
				args[0] = a;
			}
			try {
				return m.Invoke(c, args);
			} catch (Exception e) {
				Debug.LogException(e);
				return null;
			}
		}

		internal static IEnumerable<Collider> Colliders() {
			foreach (var g in objects)
				if (g.activeInHierarchy)
					foreach (var c in g.components) if (c is Collider k) yield return k;
		}

		// OnTriggerEnter to both sides when a trigger starts to overlap another collider.
		static void Triggers() {
			var all = Colliders().ToList();
			var current = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			foreach (var t in all.Where(c => c.isTrigger))
				foreach (var c in all)
					if (c.gameObject != t.gameObject && !(c.isTrigger && c.id < t.id) && t.Overlaps(c)) {
						current.Add((t, c));
						if (!overlaps.Contains((t, c))) entered.Add((t, c));
					}
			overlaps = current;
			// Only the entry is reported: there is no OnTriggerStay or OnTriggerExit, both of
			// which Unity also sends.
			foreach (var (a, b) in entered) {
				Send(a.gameObject, "OnTriggerEnter", b, true);
				Send(b.gameObject, "OnTriggerEnter", a, true);
			}
		}

		static void Kill(Object o) {
			if (o is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else if (o is GameObject g) {
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
				foreach (var t in g.GetComponentsInChildren<Transform>(true)) {
					t.gameObject.destroyed = true;
					t.gameObject.components.ForEach(k => k.destroyed = true);
					objects.Remove(t.gameObject);
				}
			}
		}

		// Instantiate: copies the object, its children and their components; references inside the copied
		// hierarchy point at the copies. The copy is in the scene and wakes at once.
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation) {
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject can be copied: a component passed in fails this cast, where Unity
			// would copy its object and return the copied component.
			GameObject src = (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			foreach (var k in map.Values.OfType<Component>().ToList()) Remap(k, map);
			copy.transform.localPosition = position;
			copy.transform.localEulerAngles = rotation.eulerAngles;
			copy.name = src.name + "(Clone)";
			Wake(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var copy = (GameObject)g.Clone();
			copy.asset = false;
			copy.components = new List<Component>();
			map[g] = copy;
			objects.Add(copy);
			foreach (var k in g.components) {
				// Every field is copied, private ones too; Unity copies only serialized fields, so
				// there a private field without SerializeField starts from its initial value.
				var n = (Component)k.Clone();
				n.gameObject = copy;
				if (n is MonoBehaviour b) b.awoken = b.begun = false;
				n.Copied();
				copy.components.Add(n);
				map[k] = n;
			}
			copy.transform = (Transform)map[g.transform];
			copy.transform.parentT = parent;
			copy.transform.children = new List<Transform>();
			if (parent != null) parent.children.Add(copy.transform);
			foreach (var t in g.transform.children) CopyTree(t.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap(Component k, Dictionary<Object, Object> map) {
			for (Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					object v = f.GetValue(k);
					if (v is Object o && map.TryGetValue(o, out Object r)) f.SetValue(k, r);
					else if (v is Object[] a) {
						a = (Object[])a.Clone();
						for (int i = 0; i < a.Length; i++) if (a[i] is Object x && map.TryGetValue(x, out Object y)) a[i] = y;
						f.SetValue(k, a);
					} else if (v is IList l && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0])) {
						var n = (IList)Activator.CreateInstance(v.GetType());
						foreach (object x in l) n.Add(x is Object xo && map.TryGetValue(xo, out Object y) ? y : x);
						f.SetValue(k, n);
					}
				}
		}
	}
}
