// Plain stand-in for the Unity player itself: the scene, the frame loop with simulated time, messages by name,
// coroutines, Invoke, Destroy and LoadLevel. Tests and the example drive it; nothing here is game logic.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done, endOfFrame;
		internal int resumeFrame;
		internal float resumeTime;
		internal Coroutine waitFor;
	}

	public static class Host
	{
		/// <summary>Simulated seconds per frame.</summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>Builders run when Application.LoadLevel reaches a scene of that name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Assets that Resources.Load finds by path (prefabs, textures, clips).</summary>
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		/// <summary>Every scene name that LoadLevel reached, in order.</summary>
		public static readonly List<string> LoadedScenes = new List<string>();
		/// <summary>Errors and exceptions that scripts raised (Unity logs them and goes on).</summary>
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> Log = new List<string>();
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string OpenedURL;
		public static bool QuitRequested;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static bool building;
		static string pendingLevel;
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> downNow = new HashSet<KeyCode>(), upNow = new HashSet<KeyCode>();
		static HashSet<KeyCode> downNext = new HashSet<KeyCode>(), upNext = new HashSet<KeyCode>();

		class InvokeEntry { public MonoBehaviour owner; public string method; public float time, rate; }

		/// <summary>A fresh player: no objects, no saves, no assets, time at zero.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.destroyed = true;
			foreach (GameObject go in objects) foreach (Component c in go.components) c.destroyed = true;
			objects.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); pendingAwake.Clear();
			Scenes.Clear(); Assets.Clear(); LoadedScenes.Clear(); Errors.Clear(); Log.Clear();
			held.Clear(); downNow.Clear(); upNow.Clear(); downNext.Clear(); upNext.Clear();
			building = false; pendingLevel = null; OpenedURL = null; QuitRequested = false;
			Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			PlayerPrefs.DeleteAll();
			Time.Reset();
			AudioListener.volume = 1f;
			Application.loadedLevelName = "";
			// The fixed seed makes every run draw the same numbers, unlike Unity, whose Random
			// starts from a seed that differs from run to run.
			Random.InitState(1);
		}

		/// <summary>Builds a screen as Unity loads a scene: every object exists before any Awake runs.</summary>
		public static void Build(string scene, Action build)
		{
			Application.loadedLevelName = scene;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) foreach (Component c in go.components.ToArray()) Awaken(c);
		}

		/// <summary>An asset object that Resources.Load(path) hands out; it is not in the scene.</summary>
		public static GameObject Prefab(string path)
		{
			GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
			Assets[path] = go;
			return go;
		}

		/// <summary>A new object under a parent (a prefab's child stays an asset).</summary>
		public static GameObject Child(GameObject parent, string name)
		{
			GameObject go = new GameObject(name, parent.transform.root.gameObject.asset);
			go.transform.SetParent(parent.transform, false);
			return go;
		}

		public static void KeyDown(KeyCode key) { held.Add(key); downNext.Add(key); }
		public static void KeyUp(KeyCode key) { held.Remove(key); upNext.Add(key); }

		/// <summary>A touch as NGUI gives it: OnPress(true), OnPress(false), OnClick; only on an object whose collider is enabled.</summary>
		public static bool Click(GameObject go)
		{
			if (!go || !go.activeInHierarchy || !go.collider || !go.collider.enabled) return false;
			Send(go, "OnPress", true, true, SendMessageOptions.DontRequireReceiver);
			Send(go, "OnPress", false, true, SendMessageOptions.DontRequireReceiver);
			Send(go, "OnClick", null, false, SendMessageOptions.DontRequireReceiver);
			return true;
		}
		public static bool Click(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null) throw new ArgumentException("No active object named " + name);
			return Click(go);
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void RunSeconds(float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds;
			while (Time.realtimeSinceStartup < end - 1e-4f) Frame();
		}
		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			float end = Time.realtimeSinceStartup + maxSeconds;
			while (!condition())
			{
				if (Time.realtimeSinceStartup >= end) return false;
				Frame();
			}
			return true;
		}

		/// <summary>
		/// Time moves on by exactly FrameTime each frame, unlike Unity, which measures each frame's
		/// real length. This loop calls only Start, Update, LateUpdate, invokes and coroutines, so
		/// FixedUpdate, OnGUI and physics callbacks never run.
		/// </summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);
			downNow = downNext; upNow = upNext;
			downNext = new HashSet<KeyCode>(); upNext = new HashSet<KeyCode>();
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
					{
						if (c is Behaviour && c.awoken) live.Add((Behaviour)c);
						if (c is AudioSource) ((AudioSource)c).Tick(Time.unscaledDeltaTime);
					}
			foreach (Behaviour b in live)
				if (!b.started && Running(b)) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in live) if (b.started && Running(b)) Call(b, "Update");
			RunInvokes();
			RunRoutines(false);
			foreach (Behaviour b in live) if (b.started && Running(b)) Call(b, "LateUpdate");
			RunRoutines(true);
			EndOfFrame();
		}

		static bool Running(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject go in SceneObjects())
					if (go.transform.parent == null && !go.kept) DestroyNow(go);
				Application.loadedLevelName = level;
				LoadedScenes.Add(level);
				Time.levelLoadTime = Time.time;
				Action build;
				// A name with no builder still destroys the old scene and becomes loadedLevelName.
				// Unity, for a scene missing from the build settings, logs an error and stays in
				// the current scene.
				if (Scenes.TryGetValue(level, out build)) Build(level, build);
			}
		}

		internal static void RequestLevel(string name) { pendingLevel = name; }

		// ---- registry and lifecycle ----
		internal static void Register(GameObject go) { objects.Add(go); }
		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject go in objects) if (go.InScene) l.Add(go);
			return l;
		}

		internal static void Awaken(Component c)
		{
			if (building || c.awoken || c.destroyed || !c.gameObject.InScene || !c.gameObject.activeInHierarchy) return;
			c.awoken = true;
			c.OnEngineAwake();
			if (!(c is MonoBehaviour)) return;
			Call(c, "Awake");
			if (((Behaviour)c).enabled && !c.destroyed) Call(c, "OnEnable");
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelfValue == value) return;
			bool was = go.activeInHierarchy;
			if (!value) Notify(go, "OnDisable", was);
			go.activeSelfValue = value;
			if (value && go.activeInHierarchy && !was) Activate(go);
		}
		static void Activate(GameObject go)
		{
			if (!go.activeSelfValue) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken) Awaken(c);
				else if (c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnEnable");
			}
			foreach (Transform t in go.transform) Activate(t.gameObject);
		}
		static void Notify(GameObject go, string message, bool wasActive)
		{
			if (!wasActive || !go.activeSelfValue) return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour && c.awoken && ((Behaviour)c).enabled) Call(c, message);
			routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (Transform t in go.transform) Notify(t.gameObject, message, true);
		}

		internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform t in go.transform) DestroyNow(t.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, active);
				go.destroyed = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				objects.Remove(go);
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform) { DestroyNow(comp.gameObject); return; }
			if (comp != null) { DestroyComponent(comp, comp.gameObject.activeInHierarchy); comp.gameObject.components.Remove(comp); return; }
			obj.destroyed = true;
		}
		static void DestroyComponent(Component c, bool active)
		{
			if (c.destroyed) return;
			if (c is Behaviour && c.awoken && active && ((Behaviour)c).enabled) Call(c, "OnDisable");
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
			routines.RemoveAll(r => r.owner == c);
			invokes.RemoveAll(i => i.owner == c);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original)
		{
			if (original is Component) return CloneObject(((Component)original).gameObject, ((Component)original));
			if (original is GameObject) return CloneObject((GameObject)original, null);
			Object copy = original.ShallowCopy();
			copy.destroyed = false;
			return copy;
		}
		static Object CloneObject(GameObject original, Component wanted)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component) Remap(o, map);
			if (!building) foreach (Object o in new List<Object>(map.Values)) if (o is Component) Awaken((Component)o);
			return wanted != null ? map[wanted] : root;
		}
		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name, false);
			map[original] = go;
			go.tag = original.tag; go.layer = original.layer; go.activeSelfValue = original.activeSelfValue;
			Transform t = go.transform, o = original.transform;
			map[o] = t;
			t.localPosition = o.localPosition; t.localScale = o.localScale; t.localEulerAngles = o.localEulerAngles;
			if (parent != null) t.SetParent(parent, false);
			foreach (Component c in original.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.gameObject = go; copy.awoken = false; copy.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in o) CopyTree(child.gameObject, t, map);
			return go;
		}
		static void Remap(Object target, Dictionary<Object, Object> map)
		{
			for (Type type = target.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(target);
					Object mapped;
					if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(target, mapped);
					else if (v is Array && !(v is byte[]))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object && map.TryGetValue((Object)a.GetValue(i), out mapped)) a.SetValue(mapped, i);
						f.SetValue(target, a);
					}
					else if (v is IList && v.GetType().IsGenericType)
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) l.Add(e is Object && map.TryGetValue((Object)e, out mapped) ? mapped : e);
						f.SetValue(target, l);
					}
				}
		}

		// ---- messages ----
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			string key = type.FullName + ":" + name + ":" + withArgument;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (n == (withArgument ? 1 : 0)) { found = m; break; }
					if (n <= 1 && found == null) found = m;
				}
			methodCache[key] = found;
			return found;
		}

		internal static void Call(Component c, string method) { Invoke(c, FindMethod(c.GetType(), method, false), null, false); }

		static bool Invoke(Component c, MethodInfo m, object value, bool hasValue)
		{
			if (m == null) return false;
			try
			{
				object[] args = m.GetParameters().Length == 1 ? new[] { hasValue ? value : DefaultOf(m.GetParameters()[0].ParameterType) } : null;
				object result = m.Invoke(c, args);
				if (result is IEnumerator && c is MonoBehaviour) StartRoutine((MonoBehaviour)c, (IEnumerator)result, m.Name);
			}
			catch (TargetInvocationException e) { Fault(c, m.Name, e.InnerException); }
			catch (ArgumentException e) { Fault(c, m.Name, e); }
			return true;
		}
		static object DefaultOf(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

		internal static void Fault(Component c, string where, Exception e)
		{
			string text = (c != null ? c.GetType().Name + "." : "") + where + ": " + e;
			Errors.Add(text);
			Console.Error.WriteLine(text);
		}

		internal static void Send(GameObject go, string method, object value, bool hasValue, SendMessageOptions options)
		{
			if (!go || !go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					received |= Invoke(c, FindMethod(c.GetType(), method, hasValue), value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver on " + go.name);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("No component type " + name);
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine co = new Coroutine { owner = owner, method = method };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			routines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopRoutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine co in routines.FindAll(r => r.owner == owner && (method == null || r.method == method))) { co.done = true; routines.Remove(co); }
		}
		internal static void StopRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in routines.FindAll(r => r.owner == owner && r.stack.Contains(routine))) { co.done = true; routines.Remove(co); }
		}

		static void Step(Coroutine co)
		{
			co.waitFor = null; co.endOfFrame = false;
			while (true)
			{
				if (co.done) return;
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fault(co.owner, co.method ?? "coroutine", e); more = false; co.stack.Clear(); }
				if (co.done) return;
				if (!more)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; routines.Remove(co); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.resumeFrame = Time.frameCount + 1;
				co.resumeTime = 0f;
				if (y is WaitForSeconds) co.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) co.waitFor = (Coroutine)y;
				else if (y is WaitForEndOfFrame) co.endOfFrame = true;
				return;
			}
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Coroutine co in routines.ToArray())
			{
				if (co.done || !routines.Contains(co)) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { routines.Remove(co); continue; }
				if (co.endOfFrame != endOfFrame) continue;
				if (!endOfFrame && (co.resumeFrame > Time.frameCount || co.resumeTime > Time.time + 1e-4f || (co.waitFor != null && !co.waitFor.done))) continue;
				Step(co);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, rate = rate });
		}
		internal static void CancelInvokes(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Exists(i => i.owner == owner && (method == null || i.method == method)); }
		static void RunInvokes()
		{
			foreach (InvokeEntry i in invokes.ToArray())
			{
				if (!invokes.Contains(i) || i.time > Time.time) continue;
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (i.rate > 0) i.time += i.rate; else invokes.Remove(i);
				if (i.owner.gameObject.activeInHierarchy) Call(i.owner, i.method);
			}
		}
	}
}
