// Replacement for iTween (Bob Berkebile's tweening library, outside code): a small working copy of the tweens the game scripts call.
// Each tween is an iTween component on its target that advances in Update with Time.deltaTime, easing linearly.
// After delay+time the value stands at its target and oncomplete (with oncompleteparams) is sent to oncompletetarget,
// else to the tweened object. "From" tweens set the given value at once and go back to the current one.
// Loops (looptype loop / pingPong) never complete; destroying the object ends its tweens.
// As in iTween, keys are case-insensitive, and a new tween of the same kind replaces a running one on the same object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
		easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce,
		easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
	}

	public enum LoopType { none, loop, pingPong }

	static readonly List<iTween> running = new List<iTween>();
	static GameObject cameraFade;

	public string type, method;
	Hashtable args;
	float time, delay, elapsed;
	LoopType loopType;
	bool isLocal, started, done, ended;
	object from, to;
	AudioSource source;

	public static Hashtable Hash (params object[] args)
	{
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		Hashtable hashTable = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2) hashTable.Add(args[i], args[i + 1]);
		return hashTable;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, args, "scale"); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch(target, args, "rotate"); }
	public static void AudioTo (GameObject target, Hashtable args) { Launch(target, args, "audio"); }
	public static void ShakePosition (GameObject target, Hashtable args) { Launch(target, args, "shake"); }
	public static void ValueTo (GameObject target, Hashtable args) { Launch(target, args, "value"); }

	public static void ColorTo (GameObject target, Hashtable args)
	{
		args = Clean(args);
		// as iTween: children change colour too, but only the parent calls back
		if (!args.ContainsKey("includechildren") || (bool)args["includechildren"])
			foreach (Transform child in target.transform)
			{
				Hashtable childArgs = (Hashtable)args.Clone();
				childArgs["ischild"] = true;
				ColorTo(child.gameObject, childArgs);
			}
		Launch(target, args, "color");
	}

	// "From": the object takes the given value now and tweens back to where it stands
	public static void MoveFrom (GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform t = target.transform;
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 current = local ? t.localPosition : t.position;
		if (local) t.localPosition = (Vector3)args["position"]; else t.position = (Vector3)args["position"];
		args["position"] = current;
		Launch(target, args, "move");
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		args = Clean(args);
		Transform t = target.transform;
		Vector3 current = t.localScale;
		t.localScale = (Vector3)args["scale"];
		args["scale"] = current;
		Launch(target, args, "scale");
	}

	// iTween's full-screen fade: here a plain object with nothing to draw
	public static GameObject CameraFadeAdd ()
	{
		if (cameraFade == null) cameraFade = new GameObject("iTween Camera Fade");
		return cameraFade;
	}

	public static void CameraFadeFrom (float amount, float time)
	{
	}

	static Hashtable Clean (Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry item in args) clean[item.Key.ToString().ToLower()] = item.Value;
		return clean;
	}

	static void Launch (GameObject target, Hashtable args, string type)
	{
		if (target == null) throw new NullReferenceException("iTween needs a target");
		running.RemoveAll(t => t == null);
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = "to";
		tween.args = Clean(args);
		tween.time = tween.args.ContainsKey("time") ? Convert.ToSingle(tween.args["time"]) : 1f;
		tween.delay = tween.args.ContainsKey("delay") ? Convert.ToSingle(tween.args["delay"]) : 0f;
		tween.isLocal = tween.args.ContainsKey("islocal") && (bool)tween.args["islocal"];
		object loop = tween.args["looptype"];
		tween.loopType = loop == null ? LoopType.none : loop is LoopType ? (LoopType)loop : (LoopType)Enum.Parse(typeof(LoopType), loop.ToString(), true);
		running.Add(tween);
	}

	void Update ()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		if (!started)
		{
			if (elapsed < delay) return;
			Begin();
			if (done) return;
		}

		float t = time > 0f ? (elapsed - delay) / time : 1f;
		if (loopType == LoopType.none)
		{
			// as iTween, the end is noticed on the update after the one that reached it (coroutines waiting as long run first)
			if (t >= 1f) { Apply(1f); if (ended) Complete(); ended = true; return; }
		}
		else if (loopType == LoopType.loop) t = t - Mathf.Floor(t);
		else { t = t % 2f; if (t > 1f) t = 2f - t; }
		Apply(t);
	}

	void OnDestroy () { running.Remove(this); }

	// reads the start and end values when the tween starts (after its delay), as iTween does
	void Begin ()
	{
		started = true;
		if (loopType == LoopType.none && type != "value") CheckConflicts();
		if (done) return;

		Transform tr = transform;
		switch (type)
		{
			case "move":
				from = isLocal ? tr.localPosition : tr.position;
				to = args["position"];
				break;
			case "scale":
				from = tr.localScale;
				to = args["scale"];
				break;
			case "rotate":
				from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
				to = args["rotation"];
				break;
			case "color":
				from = renderer != null ? renderer.material.color : Color.white;
				to = args["color"];
				break;
			case "audio":
				source = args["audiosource"] as AudioSource;
				if (source == null) source = audio;
				if (source == null) { Dispose(); return; }
				from = source.volume;
				to = args.ContainsKey("volume") ? Convert.ToSingle(args["volume"]) : source.volume;
				break;
			case "shake":
				from = isLocal ? tr.localPosition : tr.position;
				to = new Vector3(Amount("x"), Amount("y"), Amount("z"));
				break;
			case "value":
				from = args["from"];
				to = args["to"];
				break;
		}
	}

	float Amount (string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	// iTween's ConflictCheck: a running tween of the same kind on this object gives way, unless it is the very same tween
	void CheckConflicts ()
	{
		foreach (iTween other in running.ToArray())
		{
			if (other == null || other == this || other.done || !other.started || other.gameObject != gameObject || other.type != type) continue;
			if (other.method != method) return;
			if (SameArgs(other.args, args)) { Dispose(); return; }
			other.Dispose();
			return;
		}
	}

	static bool SameArgs (Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry item in b)
			if (!a.ContainsKey(item.Key) || !Equals(a[item.Key], item.Value)) return false;
		return true;
	}

	void Apply (float t)
	{
		Transform tr = transform;
		switch (type)
		{
			case "move":
				Vector3 p = Vector3.Lerp((Vector3)from, (Vector3)to, t);
				if (isLocal) tr.localPosition = p; else tr.position = p;
				break;
			case "scale":
				tr.localScale = Vector3.Lerp((Vector3)from, (Vector3)to, t);
				break;
			case "rotate":
				Vector3 r = Vector3.Lerp((Vector3)from, (Vector3)to, t);
				if (isLocal) tr.localEulerAngles = r; else tr.eulerAngles = r;
				break;
			case "color":
				if (renderer != null) renderer.material.color = Color.Lerp((Color)from, (Color)to, t);
				break;
			case "audio":
				if (source != null) source.volume = Mathf.Lerp((float)from, (float)to, t);
				break;
			case "shake":
				Vector3 amount = (Vector3)to * (1f - t);
				Vector3 s = (Vector3)from + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
				if (isLocal) tr.localPosition = s; else tr.position = s;
				break;
			case "value":
				CallBack("onupdate", Value(t));
				break;
		}
	}

	object Value (float t)
	{
		if (from is Color) return Color.Lerp((Color)from, (Color)to, t);
		if (from is Vector3) return Vector3.Lerp((Vector3)from, (Vector3)to, t);
		if (from is Vector2) return (Vector2)Vector3.Lerp((Vector2)from, (Vector2)to, t);
		return Mathf.Lerp(Convert.ToSingle(from), Convert.ToSingle(to), t);
	}

	void Complete ()
	{
		Dispose();
		CallBack("oncomplete", args["oncompleteparams"]);
	}

	void CallBack (string callback, object value)
	{
		if (!args.ContainsKey(callback) || args.ContainsKey("ischild")) return;
		GameObject target = args[callback + "target"] as GameObject;
		if (target == null)
		{
			if (args[callback + "target"] != null) return; // its target is gone
			target = gameObject;
		}
		if (value == null) target.SendMessage((string)args[callback], SendMessageOptions.DontRequireReceiver);
		else target.SendMessage((string)args[callback], value, SendMessageOptions.DontRequireReceiver);
	}

	void Dispose ()
	{
		done = true;
		running.Remove(this);
		Destroy(this);
	}
}
