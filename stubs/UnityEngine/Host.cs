// Stand-in for the engine's player loop: scene registry, lifecycle messages, frames, coroutines and deferred Destroy; the host side that example/ drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public static bool Loading;
		public static Action OnFixedStep;
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> pending = new List<Object>();
		internal static int frame;
		internal static bool inStep, inEndOfFrame;
		static float fixedAcc;
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		/// <summary>Errors that scripts threw inside the loop, caught and logged as the engine does.</summary>
		public static List<Exception> Errors = new List<Exception>();

		public static void Reset()
		{
			all.Clear(); coroutines.Clear(); pending.Clear(); Errors.Clear();
			frame = 0; fixedAcc = 0; Time.time = 0; Time.deltaTime = 0;
			Input.Reset();
			Application.LastOpenedURL = null;
			SceneManager.LastLoadedScene = null;
		}

		public static void MarkPrefab(GameObject go)
		{
			go.prefab = true;
			foreach (var c in go.children) MarkPrefab(c);
		}

		static bool InScene(GameObject go) { return !go.prefab && !go.destroyed; }

		public static IEnumerable<GameObject> Roots
		{
			get { foreach (var g in all.ToArray()) if (InScene(g) && g.parent is null) yield return g; }
		}

		static void Walk(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (var c in go.children.ToArray()) Walk(c, into);
		}
		static List<GameObject> SceneObjects()
		{
			var list = new List<GameObject>();
			foreach (var r in Roots) Walk(r, list);
			return list;
		}

		public static GameObject Find(string name)
		{
			foreach (var g in SceneObjects()) if (g.name == name && !g.destroyed) return g;
			return null;
		}
		public static List<GameObject> FindAll(string name)
		{
			var found = new List<GameObject>();
			foreach (var g in SceneObjects()) if (g.name == name && !g.destroyed) found.Add(g);
			return found;
		}

		// Brings Awake/OnEnable/OnDisable of a subtree in line with its active and enabled state.
		internal static void Refresh(GameObject root)
		{
			if (Loading || root.prefab || root.destroyed) return;
			var list = new List<GameObject>();
			Walk(root, list);
			foreach (var go in list)
				foreach (var c in go.components.ToArray())
				{
					if (go.activeInHierarchy && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
					bool on = c.awoken && !c.destroyed && go.activeInHierarchy && c.isOn;
					if (on && !c.onEnabled) { c.onEnabled = true; Call(c, "OnEnable"); }
					else if (!on && c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
					if (!go.activeInHierarchy && c is MonoBehaviour mb) mb.StopAllCoroutines();
				}
		}

		public static void LoadScene()
		{
			Loading = false;
			var list = SceneObjects();
			foreach (var go in list)
				foreach (var c in go.components.ToArray())
					if (go.activeInHierarchy && !c.awoken) { c.awoken = true; Call(c, "Awake"); }
			foreach (var go in list)
				foreach (var c in go.components.ToArray())
					if (c.awoken && go.activeInHierarchy && c.isOn && !c.onEnabled) { c.onEnabled = true; Call(c, "OnEnable"); }
		}

		static MethodInfo Message(Type type, string method, int args)
		{
			string key = type.FullName + ":" + method + ":" + args;
			if (messages.TryGetValue(key, out var m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == method && mi.GetParameters().Length == args) { m = mi; break; }
			messages[key] = m;
			return m;
		}

		static void Call(Component c, string method)
		{
			if (!(c is MonoBehaviour mb)) return;
			var m = Message(c.GetType(), method, 0);
			if (m == null) return;
			try
			{
				object r = m.Invoke(c, null);
				// Any message that returns an IEnumerator is run as a coroutine here, Awake and
				// Update included, whereas Unity runs Start this way but not Awake or Update.
				if (r is IEnumerator e) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		/// <summary>
		/// Unlike Unity, a target with no method of this name logs no error, and an inactive target
		/// still gets the call.
		/// </summary>
		public static void SendMessage(GameObject target, string method, object arg)
		{
			foreach (var c in target.components.ToArray())
			{
				var m = Message(c.GetType(), method, 1);
				if (m != null) m.Invoke(c, new[] { arg });
			}
		}

		static List<Component> Behaviours()
		{
			var list = new List<Component>();
			foreach (var go in SceneObjects())
				foreach (var c in go.components) if (c is MonoBehaviour) list.Add(c);
			return list;
		}

		public static void Step(float dt)
		{
			frame++; inStep = true;
			Time.deltaTime = dt; Time.time += dt;
			foreach (var c in Behaviours())
				if (c.onEnabled && !c.started && !c.destroyed) { c.started = true; Call(c, "Start"); }
			fixedAcc += dt;
			while (fixedAcc >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedAcc -= Time.fixedDeltaTime;
				// During FixedUpdate, Time.time keeps this frame's time, whereas Unity returns
				// fixedTime there, which moves on by one fixedDeltaTime per step.
				Time.deltaTime = Time.fixedDeltaTime;
				OnFixedStep?.Invoke();
				foreach (var c in Behaviours()) if (c.onEnabled && c.started && !c.destroyed) Call(c, "FixedUpdate");
				Time.deltaTime = dt;
			}
			foreach (var c in Behaviours()) if (c.onEnabled && c.started && !c.destroyed) Call(c, "Update");
			RunCoroutines(false);
			inEndOfFrame = true;
			RunCoroutines(true);
			inEndOfFrame = false;
			foreach (var o in pending.ToArray()) Remove(o);
			pending.Clear();
			inStep = false;
		}

		public static void Run(float seconds)
		{
			float dt = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30;
			float end = Time.time + seconds;
			while (Time.time < end - 1e-5f) Step(dt);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.Ready(endOfFrame)) co.Advance();
			}
			coroutines.RemoveAll(co => co.done);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!(obj is null)) pending.Add(obj);
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is Component c)
			{
				RemoveComponent(c);
				c.go.components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			if (!(go.parent is null)) go.parent.children.Remove(go);
			go.parent = null;
			RemoveTree(go);
		}
		static void RemoveTree(GameObject go)
		{
			foreach (var c in go.components.ToArray()) RemoveComponent(c);
			foreach (var ch in go.children.ToArray()) RemoveTree(ch);
			go.destroyed = true;
			all.Remove(go);
		}
		static void RemoveComponent(Component c)
		{
			if (c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
			if (c.awoken) Call(c, "OnDestroy");
			if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			c.destroyed = true;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal bool done;
		IEnumerator routine;
		int kind, frameWait;
		float until;
		Coroutine inner;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Advance()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (!more) { done = true; return; }
			object y = routine.Current;
			if (y is WaitForSeconds w) { kind = 1; until = Time.time + w.seconds; }
			else if (y is WaitForEndOfFrame) { kind = 2; frameWait = Host.inStep && !Host.inEndOfFrame ? Host.frame : Host.frame + 1; }
			else if (y is Coroutine c) { kind = 3; inner = c; }
			else if (y is IEnumerator e) { kind = 3; inner = owner.StartCoroutine(e); }
			else { kind = 0; frameWait = Host.frame + 1; }
		}

		internal bool Ready(bool endOfFrame)
		{
			switch (kind)
			{
				case 1: return !endOfFrame && Time.time >= until - 1e-4f;
				case 2: return endOfFrame && Host.frame >= frameWait;
				case 3: return !endOfFrame && inner.done;
				default: return !endOfFrame && Host.frame >= frameWait;
			}
		}
	}
}
