// Stand-in for the Unity engine: the player loop (messages, invokes, coroutines, destroys, scene switches).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float due; public long order; }
		internal class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public Coroutine handle; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static long invokeOrder;
		static List<Routine> routines = new List<Routine>();
		static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string pendingScene;
		internal static string sceneName = "Scene";

		internal static void Reset (string scene)
		{
			objects = new List<GameObject>();
			invokes.Clear(); routines.Clear(); destroys.Clear(); loads.Clear();
			pendingScene = null; sceneName = scene;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static MethodInfo Method (Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			return methods[(type, name, args)] = found;
		}

		/// <summary>Calls a message by name as Unity does; an exception is logged and play goes on.</summary>
		internal static bool Call (MonoBehaviour b, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = withArg ? Method(b.GetType(), name, 1) ?? Method(b.GetType(), name, 0) : Method(b.GetType(), name, 0);
			if (m == null) return false;
			try {
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine) StartCoroutine(b, routine);
			} catch (TargetInvocationException e) {
				Host.Errors.Add(e.InnerException);
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		static IEnumerable<MonoBehaviour> Live () =>
			objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();

		static void Broadcast (string message)
		{
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToArray())
				if (b.isActiveAndEnabled) Call(b, message);
		}

		internal static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			SwitchScene();
			for (int pass = 0; pass < 10; pass++) {
				MonoBehaviour[] fresh = Live().Where(b => !b.started && b.enabled).ToArray();
				if (fresh.Length == 0) break;
				foreach (MonoBehaviour b in fresh) if (b.isActiveAndEnabled && !b.started) { b.started = true; Call(b, "Start"); }
			}
			// Unity also calls FixedUpdate on fixed time steps; this loop steps physics once per
			// frame and sends no FixedUpdate message.
			Physics.Step();
			Broadcast("Update");
			foreach (GameObject g in objects.ToArray().Where(g => g.activeInHierarchy)) {
				g.GetComponent<NavMeshAgent>()?.Step();
				g.GetComponent<Animation>()?.Step();
			}
			Broadcast("LateUpdate");
			// Unity may call OnGUI several times a frame, once per event; here it runs one pass,
			// and a host click that no button used is dropped by EndPass.
			Broadcast("OnGUI");
			GUI.EndPass();
			RunInvokes();
			RunRoutines();
			RunDestroys();
			Input.EndFrame();
		}

		static void RunInvokes ()
		{
			foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ThenBy(i => i.order).ToArray()) {
				if (!invokes.Remove(i) || i.target.destroyed) continue;
				Call(i.target, i.method);
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		static void Advance (Routine r)
		{
			while (r.stack.Count > 0) {
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Host.Errors.Add(e); Debug.LogException(e); more = false; r.stack.Clear(); }
				if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
				if (top.Current is IEnumerator nested) { r.stack.Push(nested); continue; }
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		static void RunRoutines ()
		{
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				object wait = r.stack.Peek().Current;
				if (wait is AsyncOperation op && !op.isDone) continue;
				if (wait is WaitForSeconds w && Time.time < w.until) continue;
				if (wait is Coroutine c && !c.done) continue;
				Advance(r);
			}
		}

		internal static void Destroy (Object obj, float t)
		{
			if (obj) destroys.Add((obj, t > 0 ? Time.time + t : float.MinValue));
		}

		static void RunDestroys ()
		{
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToArray()) {
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
		}

		internal static void DestroyNow (Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				go.transform.SetParent(null);
				go.destroyed = true;
				objects.Remove(go);
			} else if (obj is Component c) {
				// Unity refuses to destroy a Transform and logs an error; this stub destroys the
				// whole object instead.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				if (c is MonoBehaviour b) {
					b.Deactivate();
					if (b.awake) Call(b, "OnDestroy");
					invokes.RemoveAll(i => i.target == (object)b);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			} else {
				obj.destroyed = true;
			}
		}

		/// <summary>Scene switches at the start of a frame: a LoadLevel call, or an async load whose time has come.</summary>
		static void SwitchScene ()
		{
			string next = pendingScene;
			pendingScene = null;
			foreach (AsyncOperation op in loads.ToArray()) {
				// Unity raises progress as the scene loads; here it jumps to 0.9 on the first
				// frame, and the switch happens on a later frame once activation is allowed.
				if (op.progress < 0.9f) { op.progress = 0.9f; continue; }
				if (!op.allowSceneActivation || next != null) continue;
				next = op.sceneName;
				op.progress = 1; op.isDone = true;
				loads.Remove(op);
			}
			if (next == null) return;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keep && !g.isAsset) DestroyNow(g);
			sceneName = next;
			SceneManager.RaiseLoaded(new Scene { name = next });
		}

		/// <summary>Instantiate: copies the object with its components (field values) and children.</summary>
		internal static Object Clone (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
				if (o is Component c) Remap(c, map);
			if (source.activeSelf) {
				copy.activeSelfValue = false;
				copy.SetActive(true);
			}
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.activeSelfValue = false;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				var k = (Component)c.Copy();
				k.gameObject = copy;
				k.Cloned();
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in source.transform.children) {
				GameObject kid = CloneTree(child.gameObject, map);
				kid.transform.SetParent(copy.transform);
				kid.transform.localPosition = child.localPosition;
				kid.transform.localRotation = child.localRotation;
			}
			copy.activeSelfValue = source.activeSelf;
			return copy;
		}

		static void Remap (Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped))
						f.SetValue(c, mapped);
		}
	}

	public sealed class Coroutine { internal bool done; }
	public sealed class WaitForSeconds
	{
		internal float until;
		/// <summary>
		/// Unity starts the wait when the object is yielded, so one instance can be reused; here
		/// the end time is fixed at construction, so a kept or reused instance waits less or not at
		/// all.
		/// </summary>
		public WaitForSeconds (float seconds) { until = Time.time + seconds; }
	}
}
