// Stand-in for the Unity player loop (the host's part, for the example and the tests): frames on
// simulated time, the lifecycle calls, coroutines, taps, the back key, scene loading and a reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		float wakeTime;
		int readyFrame;
		Coroutine waitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal bool Ready { get { return !done && Player.frameCount >= readyFrame && Player.time >= wakeTime && (waitFor == null || waitFor.done); } }

		internal void Step()
		{
			waitFor = null;
			while (!done)
			{
				var top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { done = true; Player.Fail(owner.GetType().Name + ": " + e); return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				readyFrame = Player.frameCount + 1;
				switch (top.Current)
				{
					case IEnumerator inner: stack.Push(inner); continue;
					case WaitForSeconds w: wakeTime = Player.time + w.seconds; return;
					case Coroutine c: waitFor = c; return;
					default: return;
				}
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Player
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Action> posted = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>The pointer: button 0 held, its x and its movement in this frame.</summary>
		internal static bool pressed;
		internal static float pointerX, pointerDeltaX;
		internal static int frameCount;
		internal static float time;
		public const float FrameTime = 1f / 30;

		/// <summary>Exceptions and errors that Unity would log (a script's exception, a message with no receiver).</summary>
		public static readonly List<string> Errors = new List<string>();
		/// <summary>URLs handed to Application.OpenURL (browser, store, tel:).</summary>
		public static readonly List<string> OpenedUrls = new List<string>();
		/// <summary>Alerts shown by the Android side.</summary>
		public static readonly List<string> Alerts = new List<string>();
		public static bool QuitCalled;
		/// <summary>No network: Application.internetReachability says so and every request fails.</summary>
		public static bool Offline;

		public static void Reset()
		{
			// A new run: objects of the last one (UnitySocial's DontDestroyOnLoad object too) are gone.
			foreach (var g in roots.ToArray()) MarkDestroyed(g);
			roots.Clear(); coroutines.Clear(); destroyQueue.Clear(); posted.Clear(); keys.Clear();
			Errors.Clear(); OpenedUrls.Clear(); Alerts.Clear();
			QuitCalled = false; Offline = false; frameCount = 0; time = 0; pointerX = 0;
		}

		/// <summary>Builds scene objects from text, one line per object: its full path (a leading "!" makes
		/// it inactive), its components, then Component.field=value (a path for object fields).</summary>
		public static GameObject[] Load(string text)
		{
			var built = ObjectText.Build(text, null);
			foreach (var g in built)
			{
				roots.Add(g);
				g.inScene = true;
			}
			return built;
		}

		/// <summary>The scene object at a full path from its root, active or not (the host's reach into the scene).</summary>
		public static GameObject Scene(string path)
		{
			var parts = path.Split(new[] { '/' }, 2);
			var root = roots.Find(g => g.name == parts[0] && !g.destroyed);
			return parts.Length == 1 || root == null ? root : root.transform.Find(parts[1])?.go;
		}

		public static void Frame()
		{
			var actions = posted.ToArray();
			posted.Clear();
			foreach (var a in actions) Guard(a);
			var live = Behaviours().ToList();
			foreach (var b in live)
				if (!b.started && b.enabled && b.go.activeInHierarchy && !b.destroyed)
				{
					b.started = true;
					if (Call(b, "Start") is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
				}
			foreach (var b in live)
				if (b.started && b.enabled && b.go.activeInHierarchy && !b.destroyed) Call(b, "Update");
			foreach (var co in coroutines.ToArray())
				if (co.Ready) co.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (var b in live)
				if (b.started && b.enabled && b.go.activeInHierarchy && !b.destroyed) Call(b, "LateUpdate");
			DestroyPending();
			frameCount++;
			time += FrameTime;
		}

		public static void Run(float seconds)
		{
			float end = time + seconds;
			while (time < end) Frame();
		}

		/// <summary>Runs frames until no coroutine, callback or Start is pending, or maxSeconds of simulated time pass.</summary>
		public static bool RunUntilIdle(float maxSeconds = 60)
		{
			float end = time + maxSeconds;
			do Frame();
			while (!Idle() && time < end);
			return Idle();
		}

		static bool Idle()
		{
			return coroutines.Count == 0 && posted.Count == 0 && destroyQueue.Count == 0
				&& !Behaviours().Any(b => !b.started && b.enabled && b.go.activeInHierarchy);
		}

		/// <summary>A tap, as NGUI's UICamera sends it: OnClick to an active object whose collider is enabled.</summary>
		public static bool Click(GameObject go)
		{
			if (!Touchable(go)) return false;
			go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			Frame();
			return true;
		}

		/// <summary>A press and drag, as NGUI's UICamera sends it: OnPress(true) to the object, the button
		/// held while the pointer moves dx pixels across one frame (Input's "Mouse X"), then OnPress(false).</summary>
		public static bool Drag(GameObject go, float dx)
		{
			if (!Touchable(go)) return false;
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			pressed = true; pointerDeltaX = dx; pointerX += dx;
			try { Frame(); } finally { pressed = false; pointerDeltaX = 0; }
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			Frame();
			return true;
		}

		static bool Touchable(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			var col = go.GetComponent<Collider>();
			return col == null || col.enabled;
		}

		/// <summary>A key held for one frame.</summary>
		public static void Key(KeyCode key)
		{
			keys.Add(key);
			try { Frame(); } finally { keys.Remove(key); }
		}

		internal static void Post(Action a) { posted.Add(a); }

		internal static void Fail(string message)
		{
			Errors.Add(message);
			Console.WriteLine("[error] " + message);
		}

		static void Guard(Action a)
		{
			try { a(); } catch (Exception e) { Fail(e.ToString()); }
		}

		internal static IEnumerable<GameObject> AllObjects()
		{
			foreach (var r in roots.ToArray())
				foreach (var g in r.transform.Subtree()) yield return g;
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			foreach (var g in AllObjects())
				foreach (var c in g.components.ToArray())
					if (c is Behaviour b) yield return b;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			lock (methods)
			{
				if (methods.TryGetValue((type, name), out var m)) return m;
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name);
				return methods[(type, name)] = m;
			}
		}

		internal static object Invoke(Behaviour b, MethodInfo m, object[] args)
		{
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Fail(b.GetType().Name + "." + m.Name + ": " + e.InnerException); return null; }
		}

		internal static object Call(Behaviour b, string name)
		{
			var m = FindMethod(b.GetType(), name);
			return m == null || m.GetParameters().Length > 0 ? null : Invoke(b, m, null);
		}

		/// <summary>Runs a change to the hierarchy; the objects it turns off have their coroutines stopped, as Unity does.</summary>
		internal static void ChangeHierarchy(GameObject go, Action change)
		{
			var objects = go.transform.Subtree().Where(g => g.activeInHierarchy).ToList();
			change();
			foreach (var g in objects)
				if (!g.activeInHierarchy)
					foreach (var c in g.components.ToArray())
						if (c is MonoBehaviour mb) mb.StopAllCoroutines();
		}

		static void MarkDestroyed(GameObject g)
		{
			foreach (var x in g.transform.Subtree().ToList())
			{
				x.destroyed = true;
				foreach (var c in x.components) c.destroyed = true;
			}
		}

		static void DestroyPending()
		{
			var queue = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (var o in queue)
			{
				if (o.destroyed) continue;
				if (o is GameObject g)
				{
					if (g.activeInHierarchy) ChangeHierarchy(g, () => g.selfActive = false);
					if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
					else roots.Remove(g);
					MarkDestroyed(g);
				}
				else if (o is Component c && !(c is Transform))
				{
					if (c is MonoBehaviour mb) mb.StopAllCoroutines();
					c.go.components.Remove(c);
					c.destroyed = true;
				}
			}
		}
	}
}
