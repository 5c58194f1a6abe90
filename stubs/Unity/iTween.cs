// Stand-in for the iTween tweening plug-in: a small replacement written from the game's calls;
// only what src/ uses. Each call adds one iTween component to the target, which plays the tween
// in its Update, in game time.
//
// Ordering: a tween starts when its delay ends and only then takes over: it stops any running
// tween of the same kind (move, rotate, scale, color) on the object, and reads its "from" values
// from where the object is at that moment. A running tween that is due to end in that very
// frame is finished first (end value and oncomplete), so "move, then a move delayed by the first
// one's time" plays both in order, whatever order the two components update in. Value tweens
// change nothing on the object and run side by side (speech_bubble counts two at once).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInQuart, easeOutQuart, easeInOutQuart,
		easeInOutExpo, easeInBack, easeOutBack, easeInOutBack
	}

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", false); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, "rotate", true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", false); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", false); }

	string kind;
	bool add, isLocal, started, done;
	Hashtable args = new Hashtable();	// keys in lower case
	string ease;
	float begin, time;					// game time when the delay ends, duration
	Vector3 from, to;
	Vector3[] path;
	Color fromColor, toColor;

	static void Launch(GameObject target, Hashtable args, string kind, bool add)
	{
		// A call just like a running tween is dropped, so a tween asked for every frame (giftButton) plays to its end.
		foreach (iTween r in target.GetComponents<iTween>())
			if (r.started && !r.done && r.kind == kind && r.add == add && r.args.Count == args.Count && Same(r.args, args)) return;
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.add = add;
		foreach (DictionaryEntry e in args) t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		t.time = t.Number("time", 1);
		t.begin = Time.time + t.Number("delay", 0);
		t.isLocal = t.args["islocal"] is bool && (bool)t.args["islocal"];
		t.ease = t.args["easetype"] == null ? "" : t.args["easetype"].ToString();
		if (!Enum.IsDefined(typeof(EaseType), t.ease)) t.ease = "easeOutExpo";
		if (t.begin <= Time.time)
		{
			t.Begin();
			if (t.time <= 0) t.Apply(1);
		}
	}

	static bool Same(Hashtable running, Hashtable args)
	{
		foreach (DictionaryEntry e in args)
			if (!Equals(running[e.Key.ToString().ToLowerInvariant()], e.Value)) return false;
		return true;
	}

	float Number(string key, float otherwise)
	{
		object v = args[key];
		return v == null ? otherwise : Convert.ToSingle(v);
	}

	// Half a frame of slack, so that sums of frame times meet the ends they aim at.
	static float Slack { get { return Time.deltaTime * 0.5f; } }

	void Update()
	{
		if (done) return;
		float now = Time.time;
		if (!started)
		{
			if (now < begin - Slack) return;
			Begin();
		}
		bool last = time <= 0 || now >= begin + time - Slack;
		Apply(last ? 1 : Ease(Clamp01((now - begin) / time)));
		if (last) Complete();
	}

	static float Clamp01(float p) { return p < 0 ? 0 : p > 1 ? 1 : p; }

	void Begin()
	{
		started = true;
		if (kind != "value")
		{
			foreach (iTween other in GetComponents<iTween>())
			{
				if (other == this || other.done || !other.started || other.kind != kind) continue;
				if (Time.time >= other.begin + other.time - Slack)
				{
					other.Apply(1);
					other.Complete();
				}
				else other.Stop();
			}
		}
		Transform tr = transform;
		if (kind == "move")
		{
			from = isLocal ? tr.localPosition : tr.position;
			path = args["path"] as Vector3[];
			if (args["position"] is Vector3) to = (Vector3)args["position"];
		}
		else if (kind == "rotate")
		{
			Vector3 e = tr.eulerAngles;
			from = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
			if (add)
			{
				to = from + new Vector3(Number("x", 0), Number("y", 0), 0);
			}
			else
			{
				Vector3 r = args["rotation"] is Vector3 ? (Vector3)args["rotation"] : from;
				// The short way round, unless the target asks for more than a turn (a spin).
				to = new Vector3(Near(from.x, r.x), Near(from.y, r.y), Near(from.z, r.z));
			}
		}
		else if (kind == "scale")
		{
			from = tr.localScale;
			to = args["scale"] is Vector3 ? (Vector3)args["scale"] : from;
		}
		else if (kind == "color")
		{
			fromColor = GetComponent<Renderer>().material.color;
			toColor = new Color(Number("r", fromColor.r), Number("g", fromColor.g), Number("b", fromColor.b), fromColor.a);
		}
		else
		{
			from = new Vector3(Number("from", 0), 0, 0);
			to = new Vector3(Number("to", 0), 0, 0);
		}
	}

	static float Wrap(float a)
	{
		a %= 360;
		return a > 180 ? a - 360 : a <= -180 ? a + 360 : a;
	}

	static float Near(float from, float target)
	{
		float d = target - from;
		if (d > 180 && d < 360) d -= 360;
		else if (d < -180 && d > -360) d += 360;
		return from + d;
	}

	// Sets the tweened property at eased progress e (0 start, 1 end; Back eases overshoot).
	void Apply(float e)
	{
		Transform tr = transform;
		Vector3 v = from + (to - from) * e;
		if (kind == "move")
		{
			if (path != null) v = OnPath(e);
			if (isLocal) tr.localPosition = v;
			else tr.position = v;
		}
		else if (kind == "rotate") tr.eulerAngles = v;
		else if (kind == "scale") tr.localScale = v;
		else if (kind == "color")
		{
			GetComponent<Renderer>().material.color = new Color(
				fromColor.r + (toColor.r - fromColor.r) * e, fromColor.g + (toColor.g - fromColor.g) * e,
				fromColor.b + (toColor.b - fromColor.b) * e, fromColor.a + (toColor.a - fromColor.a) * e);
		}
		else if (args["onupdate"] != null) gameObject.SendMessage(args["onupdate"].ToString(), v.x);
	}

	// The point at fraction e of the path's length, through its points in order.
	Vector3 OnPath(float e)
	{
		float total = 0;
		for (int i = 1; i < path.Length; i++) total += Length(path[i] - path[i - 1]);
		float at = Clamp01(e) * total;
		for (int i = 1; i < path.Length; i++)
		{
			float l = Length(path[i] - path[i - 1]);
			if (at <= l && l > 0) return path[i - 1] + (path[i] - path[i - 1]) * (at / l);
			at -= l;
		}
		return path[path.Length - 1];
	}

	static float Length(Vector3 v) { return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z); }

	GameObject Target(string key)
	{
		GameObject g = args[key] as GameObject;
		return g != null ? g : gameObject;
	}

	void Stop()
	{
		done = true;
		Destroy(this);
	}

	void Complete()
	{
		Stop();
		object name = args["oncomplete"];
		if (name == null) return;
		object param = args["oncompleteparams"];
		if (param != null) Target("oncompletetarget").SendMessage(name.ToString(), param);
		else Target("oncompletetarget").SendMessage(name.ToString());
	}

	float Ease(float p)
	{
		if (ease == "linear") return p;
		string f = ease.Replace("easeInOut", "").Replace("easeIn", "").Replace("easeOut", "");
		if (ease.StartsWith("easeInOut")) return p < 0.5f ? In(f, 2 * p) / 2 : 1 - In(f, 2 - 2 * p) / 2;
		if (ease.StartsWith("easeIn")) return In(f, p);
		return 1 - In(f, 1 - p);
	}

	// The "in" half of each family: slow start; "out" and "in-out" are built from it.
	static float In(string family, float p)
	{
		if (family == "Quad") return p * p;
		if (family == "Quart") return p * p * p * p;
		if (family == "Expo") return p <= 0 ? 0 : (float)Math.Pow(2, 10 * (p - 1));
		return p * p * (2.70158f * p - 1.70158f);	// Back: dips below 0 before it goes
	}
}
