// Stand-in for UnityEngine: the Engine host hooks (not Unity API) that run frames and the life cycle, for running the scripts without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static string ResourcesPath;
		public static string StreamingAssetsPath;
		public static int ScreenWidth = 1280, ScreenHeight = 720;
		public static int Seed;
		/// <summary>
		/// Each Step advances game time by this fixed 0.02 s, so time is frames times 0.02 (50
		/// Steps give 1 s). In Unity, frame time follows the real clock.
		/// </summary>
		public const float FrameStep = 0.02f;
		public static string[] SceneNames;
		public static string PendingScene;
		public static string LoadedScene;
		public static System.IO.TextWriter LogWriter = System.IO.TextWriter.Null;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static bool building;
		internal static int frames;
		internal static float time { get { return (float)(frames * (decimal)FrameStep); } }
		internal static System.Random random = new System.Random(0);

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear(); doomed.Clear(); routines.Clear(); Assets.cache.Clear();
			// Reseeding from Seed makes every run after Reset repeat the same random sequence.
			// Unity's initial random seed is not fixed.
			frames = 0; random = new System.Random(Seed); PendingScene = null;
		}

		public static void ClearScene()
		{
			foreach (GameObject go in Roots()) DestroyNow(go);
		}

		public static List<GameObject> Roots() { return objects.FindAll(go => go.transform.up == null); }

		public static void Step()
		{
			var all = new List<Behaviour>();
			foreach (GameObject go in objects.ToArray()) foreach (Component c in go.comps) if (c is Behaviour) all.Add((Behaviour)c);
			foreach (Behaviour b in all)
				if (b is MonoBehaviour && !b.started && Live(b))
				{
					b.started = true;
					IEnumerator e = Call(b, "Start") as IEnumerator;
					if (e != null) StartRoutine((MonoBehaviour)b, e);
				}
			foreach (Behaviour b in all) if (b.started && Live(b)) Call(b, "Update");
			foreach (Coroutine r in routines.ToArray())
				if (routines.Contains(r) && Ready(r)) Resume(r);
			foreach (Behaviour b in all) if (b.started && Live(b)) Call(b, "LateUpdate");
			foreach (Behaviour b in all) if (b is AudioSource && !b.destroyed) ((AudioSource)b).Tick(FrameStep);
			while (doomed.Count > 0) { Object o = doomed[0]; doomed.RemoveAt(0); DestroyNow(o); }
			frames++;
		}

		static bool Live(Behaviour b) { return !b.destroyed && b.on && b.awake && b.go.activeInHierarchy; }

		public static bool Invoke(object target, string method, params object[] args)
		{
			bool found;
			Call(target, method, out found, args);
			return found;
		}

		public static bool Send(GameObject go, string method, params object[] args)
		{
			bool any = false;
			foreach (Component c in go.comps.ToArray()) if (!c.destroyed && Invoke(c, method, args)) any = true;
			return any;
		}

		static Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		internal static object Call(object target, string method, params object[] args) { bool f; return Call(target, method, out f, args); }

		static object Call(object target, string method, out bool found, object[] args)
		{
			found = false;
			if (target == null) return null;
			args = args ?? new object[0];
			var key = (target.GetType(), method);
			MethodInfo[] ms;
			if (!cache.TryGetValue(key, out ms))
			{
				ms = new MethodInfo[0];
				for (Type t = target.GetType(); t != null && ms.Length == 0; t = t.BaseType)
					ms = Array.FindAll(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == method);
				cache[key] = ms;
			}
			if (ms.Length == 0) return null;
			MethodInfo best = null;
			foreach (MethodInfo m in ms)
				if (m.GetParameters().Length == args.Length && Array.TrueForAll(m.GetParameters(), p => Fits(p, args[p.Position]))) { best = m; break; }
			// If no overload takes these arguments, the parameterless one is called, or else the
			// first one. Missing or mismatched arguments become null or the type's default. Unity
			// instead reports a parameter mismatch and does not call the method.
			if (best == null) best = Array.Find(ms, m => m.GetParameters().Length == 0) ?? ms[0];
			ParameterInfo[] bp = best.GetParameters();
			object[] a = new object[bp.Length];
			for (int i = 0; i < bp.Length; i++)
				a[i] = i < args.Length && Fits(bp[i], args[i]) ? args[i]
					: bp[i].ParameterType.IsValueType ? Activator.CreateInstance(bp[i].ParameterType) : null;
			found = true;
			try { return best.Invoke(target, a); }
			catch (TargetInvocationException e) { Report(target.GetType().Name + "." + method, e.InnerException); return null; }
		}

		// As Unity's console: the exception is logged and the frame goes on.
		static void Report(string where, Exception e)
		{
			LogWriter.WriteLine("Exception in " + where + ": " + string.Join("\n", Array.FindAll(e.ToString().Split('\n'), l => !l.Contains(" System.Reflection.") && !l.Contains("InvokeStub_"))));
		}

		static bool Fits(ParameterInfo p, object a) { return a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a); }

		static Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			for (int pass = 0; pass < 2 && found == null; pass++)
			{
				if (pass == 1)
					foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
						foreach (AssemblyName r in a.GetReferencedAssemblies())
							try { Assembly.Load(r); } catch (Exception) { }
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (a != typeof(Component).Assembly && !Array.Exists(a.GetReferencedAssemblies(), r => r.Name == typeof(Component).Assembly.GetName().Name)) continue;
					Type[] ts;
					try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = Array.FindAll(e.Types, x => x != null); }
					foreach (Type t in ts) if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) { found = t; break; }
					if (found != null) break;
				}
			}
			return types[name] = found;
		}

		// Life cycle.
		internal static void Register(GameObject root)
		{
			Walk(root, go => { go.inScene = true; objects.Add(go); });
			if (root.activeInHierarchy) Activate(root, true);
		}

		static void Walk(GameObject go, Action<GameObject> act)
		{
			act(go);
			foreach (Transform c in go.transform.children.ToArray()) Walk(c.go, act);
		}

		// go's activeInHierarchy changed: run Awake/OnEnable or OnDisable on it and its active children.
		internal static void Activate(GameObject go, bool on)
		{
			if (go.destroyed) return;
			foreach (Component c in go.comps.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (on) Wake(b);
				else
				{
					routines.RemoveAll(r => r.owner == b);
					Enable(b, false);
				}
			}
			foreach (Transform t in go.transform.children.ToArray()) if (t.go.self) Activate(t.go, on);
		}

		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.destroyed) return;
			if (!b.awake) { b.awake = true; Call(b, "Awake"); }
			if (b.on && !b.destroyed && b.go.activeInHierarchy) Enable(b, true);
		}

		internal static void Enable(Behaviour b, bool on)
		{
			if (b.live == on) return;
			b.live = on;
			Call(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.inScene && go.activeInHierarchy) Activate(go, false);
				Walk(go, g =>
				{
					foreach (Component c in g.comps) { if (c is Behaviour && ((Behaviour)c).awake) Call(c, "OnDestroy"); c.destroyed = true; }
					g.destroyed = true; objects.Remove(g);
				});
				if (go.transform.up != null) go.transform.up.children.Remove(go.transform);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				if (comp is Transform) { DestroyNow(comp.go); return; }
				Behaviour b = comp as Behaviour;
				if (b != null)
				{
					routines.RemoveAll(r => r.owner == b);
					Enable(b, false);
					if (b.awake) Call(b, "OnDestroy");
				}
				comp.go.comps.Remove(comp);
			}
			o.destroyed = true;
		}

		// Coroutines.
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			if (!owner.go.inScene || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine();
			if (e == null) { r.done = true; return r; }
			r.owner = owner; r.stack.Push(e);
			routines.Add(r);
			Resume(r);
			return r;
		}

		static bool Ready(Coroutine r)
		{
			object w = r.wait;
			if (r.frame >= frames) return false;
			if (w is WaitForSeconds) return time >= r.until - 1e-4f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		static void Resume(Coroutine r)
		{
			while (true)
			{
				if (r.owner.destroyed) { Finish(r); return; }
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Report("a coroutine of " + r.owner.GetType().Name, e); Finish(r); return; }
				if (!more)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { Finish(r); return; }
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
				r.wait = y; r.frame = frames;
				if (y is WaitForSeconds) r.until = time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		static void Finish(Coroutine r) { r.done = true; routines.Remove(r); }
	}
}
