// The engine stand-in's frame loop (Unity cannot run here): the scene's roots, messages by reflection,
// Start before the first Update (a coroutine when it yields), coroutines, end-of-frame destruction,
// scene loading, and work that other threads hand back to the main thread. A frame does not begin
// while such work is in flight.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 1f / 60f;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Task> inFlight = new List<Task>();
		static readonly ConcurrentQueue<Action> mainQueue = new ConcurrentQueue<Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string pendingScene;
		static bool inFrame;

		/// <summary>What each scene's setup builds; the host and tests register them by scene name.</summary>
		public static readonly Dictionary<string, Action> SceneSetups = new Dictionary<string, Action>();
		/// <summary>Exceptions that messages and coroutines threw; they are logged and the frame goes on, as in Unity.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); SetInScene(go, true); }

		internal static void SetInScene(GameObject go, bool value)
		{
			go.inScene = value;
			foreach (Transform c in go.transform.children) SetInScene(c.gameObject, value);
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			var all = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) Walk(r, all);
			return all;
		}
		static void Walk(GameObject go, List<GameObject> all)
		{
			if (go.destroyed) return;
			all.Add(go);
			foreach (Transform c in go.transform.children.ToArray()) Walk(c.gameObject, all);
		}

		internal static void Awaken(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) AwakenComponent(c);
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static void AwakenComponent(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (mb.enabledValue) Call(mb, "OnEnable", null);
		}

		internal static void Disabled(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb && mb.awoken && mb.enabledValue) Call(mb, "OnDisable", null);
			foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeSelf) Disabled(child.gameObject);
		}

		/// <summary>Calls a message by name, private ones too; a one-argument form is preferred when a value is given.</summary>
		public static object Call(Component target, string method, object arg)
		{
			MethodInfo m = Find(target.GetType(), method, arg != null ? 1 : 0) ?? (arg != null ? Find(target.GetType(), method, 0) : null);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethod);
			return methods[(type, name, args)] = found;
		}

		static void Report(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines) if (co.owner == owner) co.stopped = true;
		}

		static void Step(Coroutine co)
		{
			while (true)
			{
				if (co.stopped || co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Report(e); co.done = true; return; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingOn = y;
				if (y is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waitingOn)
			{
				case WaitForSeconds _: return Time.time >= co.waitUntil - 1e-4f;
				case WWW www: return www.isDone;
				case Coroutine other: return other.done;
				default: return true;
			}
		}

		/// <summary>Hands a piece of work that runs on another thread to the frame loop: no frame begins until it ends.</summary>
		public static void Track(Task work) { lock (inFlight) inFlight.Add(work); }
		/// <summary>Runs an action on the main thread at the start of the next frame.</summary>
		public static void Post(Action action) { mainQueue.Enqueue(action); }

		public static void Settle()
		{
			while (true)
			{
				Task[] work;
				lock (inFlight) { work = inFlight.ToArray(); inFlight.Clear(); }
				if (work.Length > 0) try { Task.WaitAll(work); } catch (AggregateException) { }
				bool any = false;
				while (mainQueue.TryDequeue(out Action a)) { any = true; try { a(); } catch (Exception e) { Report(e); } }
				lock (inFlight) if (inFlight.Count == 0 && !any) return;
			}
		}

		/// <summary>One frame: work handed back, Start, Update, coroutines, LateUpdate, audio, then destruction and scene loads.</summary>
		public static void Frame()
		{
			Settle();
			inFrame = true;
			Time.Advance();
			List<GameObject> all = AllObjects().Where(g => g.activeInHierarchy).ToList();
			List<MonoBehaviour> live = all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in live)
				if (mb.awoken && !mb.started && mb.enabledValue && mb.gameObject.activeInHierarchy) { mb.started = true; if (Call(mb, "Start", null) is IEnumerator start) StartCoroutine(mb, start); }
			foreach (MonoBehaviour mb in live) if (mb.started && mb.enabledValue && mb.gameObject.activeInHierarchy) Call(mb, "Update", null);
			foreach (Coroutine co in coroutines.ToArray()) if (!co.done && Ready(co)) Step(co);
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour mb in live) if (mb.started && mb.enabledValue && mb.gameObject.activeInHierarchy) Call(mb, "LateUpdate", null);
			foreach (AudioSource a in all.SelectMany(g => g.components.OfType<AudioSource>())) a.Advance(Time.unscaledDeltaTime);
			Input.EndFrame();
			EndFrame();
			inFrame = false;
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadNow(s); }
		}

		static void EndFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform c in go.transform.children.ToArray()) DestroyNow(c.gameObject);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				go.transform.destroyed = true;
				if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
				roots.Remove(go);
				go.destroyed = true;
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabledValue && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
					Call(mb, "OnDestroy", null);
				}
				if (c is Transform) { if (!c.gameObject.destroyed) DestroyNow(c.gameObject); }
				else c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		/// <summary>Runs frames for that much simulated (unscaled) time.</summary>
		public static void Wait(float seconds)
		{
			int frames = Mathf.Max(1, (int)Math.Round(seconds / FrameStep));
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Runs frames until the condition holds or the simulated time runs out; tells which.</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
		{
			for (float t = 0; t < maxSeconds; t += FrameStep)
			{
				if (condition()) return true;
				Frame();
			}
			return condition();
		}

		internal static void LoadScene(string name)
		{
			if (inFrame) pendingScene = name;
			else LoadNow(name);
		}

		static void LoadNow(string name)
		{
			foreach (GameObject go in roots.ToArray()) if (!go.keep) DestroyNow(go);
			coroutines.RemoveAll(c => c.owner == null);
			Application.loadedLevelName = name;
			if (SceneSetups.TryGetValue(name, out Action setup)) setup();
			else Debug.LogWarning("No setup is registered for scene " + name);
		}

		/// <summary>Clears the whole scene, kept objects too, and the clock: a fresh start for a test.</summary>
		public static void Reset()
		{
			Settle();
			foreach (GameObject go in roots.ToArray()) DestroyNow(go);
			coroutines.Clear();
			destroyQueue.Clear();
			Exceptions.Clear();
			pendingScene = null;
			Time.timeScale = 1f;
			Time.ResetClock();
			Input.EndFrame();
			Application.loadedLevelName = "";
		}
	}
}
