// Stands in for Unity's host: scene loading, the frame loop, input (clicks, gestures, drops) and the editor's part, driven by text commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using TouchScript.Gestures;
using TouchScript.Gestures.Simple;
using UnityEngine;

public class Host
{
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	readonly StringBuilder output = new StringBuilder();

	class Miss : Exception { public Miss(string m) : base(m) { } }

	public Host(string resources = null, string streaming = null, int width = 1280, int height = 720, int seed = 0)
	{
		string repo = AppContext.BaseDirectory;
		for (DirectoryInfo d = new DirectoryInfo(repo); d != null; d = d.Parent)
			if (File.Exists(Path.Combine(d.FullName, "Assembly-CSharp.csproj"))) { repo = d.FullName; break; }
		Engine.ResourcesPath = resources ?? Path.Combine(repo, "Resources");
		Engine.StreamingAssetsPath = streaming ?? Path.Combine(repo, "StreamingAssets");
		Engine.ScreenWidth = width;
		Engine.ScreenHeight = height;
		Engine.Seed = seed;
		Engine.SceneNames = Scenes.Names;
		Engine.Reset();
	}

	public void Load(string scene)
	{
		if (!Build(scene)) throw new ArgumentException("no scene " + scene);
		Frame();
	}

	public string Run(string commandLine)
	{
		output.Clear();
		List<string> t = Words(commandLine);
		if (t.Count == 0 || t[0] == "quit") return "";
		string cmd = t[0];
		t.RemoveAt(0);
		// Unity's frames last as long as they take. Here the waiting time is divided by
		// Engine.FrameStep and rounded to a count of equal frames, so a time shorter than half a
		// step runs no frame at all.
		if (cmd == "wait") Safe(() => { for (int n = (int)Math.Round(Num(t, 0) / Engine.FrameStep); n > 0; n--) Frame(); });
		else
		{
			Safe(() => Do(cmd, t));
			// the scene designer's part runs no frame: its values are in place before Start
			if (cmd != "new" && cmd != "add" && cmd != "set") Safe(Frame);
		}
		return output.ToString();
	}

	void Do(string cmd, List<string> t)
	{
		int i = 0;
		GameObject g;
		switch (cmd)
		{
		case "show":
			string tip = UITooltip.text;
			Say("scene " + Engine.LoadedScene + (string.IsNullOrEmpty(tip) ? "" : "  tooltip \"" + Text(tip) + "\""));
			if (t.Count > 0) Show(Take(t, ref i), 0);
			else foreach (GameObject r in Engine.Roots()) if (r.activeSelf) Show(r, 0);
			break;
		case "click":
			g = Touch(t, ref i);
			Vector3 p = g.transform.position;
			if (i + 1 < t.Count) p = new Vector3(Num(t, i), Num(t, i + 1), p.z);
			// The hit holds only a point: the object's position, or the X Y given. NGUI's UICamera
			// fills lastHit from a real raycast, but no ray is cast here, so its collider and
			// normal stay empty.
			UICamera.lastHit = new RaycastHit { point = p };
			Send(g, "OnClick");
			break;
		case "mouseup":
			Send(Touch(t, ref i), "OnMouseUp");
			break;
		case "flick":
			FlickGesture f = Get<FlickGesture>(Touch(t, ref i));
			f.ScreenFlickVector = new Vector2(Num(t, i), Num(t, i + 1));
			f.SetState(Gesture.GestureState.Recognized);
			break;
		case "tap":
			Get<TapGesture>(Touch(t, ref i)).SetState(Gesture.GestureState.Recognized);
			break;
		case "pan":
			// one move of DX, released after a last move of RELEASE (default DX): fast when large, slow when near 0
			SimplePanGesture s = Get<SimplePanGesture>(Touch(t, ref i));
			float dx = Num(t, i), release = i + 1 < t.Count ? Num(t, i + 1) : dx;
			s.LocalDeltaPosition = Vector3.zero;
			s.SetState(Gesture.GestureState.Began);
			s.LocalDeltaPosition = new Vector3(dx, 0, 0);
			s.SetState(Gesture.GestureState.Changed);
			s.LocalDeltaPosition = Vector3.zero;
			s.PreviousLocalTransformCenter = new Vector3(dx - release, 0, 0);
			s.LocalTransformCenter = new Vector3(dx, 0, 0);
			s.SetState(Gesture.GestureState.Ended);
			break;
		case "drop":
			// the dragged object's collider enters ONTO's trigger
			Collider c = Get<Collider>(Touch(t, ref i));
			// OnTriggerEnter goes straight to ONTO's scripts with no physics step and no check
			// that the two colliders overlap. In Unity the physics engine raises it only on an
			// actual overlap where one of the objects has a Rigidbody.
			Send(Touch(t, ref i), "OnTriggerEnter", c);
			break;
		case "call":
			g = Take(t, ref i);
			Component comp = Comp(g, Word(t, i));
			string method = Word(t, i + 1), arg = Rest(t, i + 2);
			bool done;
			if (arg == null) done = Engine.Invoke(comp, method);
			else
			{
				// one ARG (may hold spaces), or one word for each parameter, e.g. GameRoot.StartGame(int, GameObject)
				List<string> words = t.GetRange(i + 2, t.Count - i - 2);
				MethodInfo m = null;
				for (Type ty = comp.GetType(); ty != null && m == null; ty = ty.BaseType)
					foreach (MethodInfo mi in ty.GetMethods(All | BindingFlags.DeclaredOnly))
						if (mi.Name == method && (mi.GetParameters().Length == 1 || mi.GetParameters().Length == words.Count)) m = mi;
				if (m == null) throw new Miss("no method " + method + "(ARG) on " + comp.GetType().Name);
				ParameterInfo[] ps = m.GetParameters();
				done = Engine.Invoke(comp, method, ps.Length == 1 ? new[] { Value(arg, ps[0].ParameterType) } : Array.ConvertAll(ps, p => Value(words[p.Position], p.ParameterType)));
			}
			if (!done) Say("no method " + method + " on " + comp.GetType().Name);
			break;
		case "new":
			string path = Rest(t, 0), tag = null;
			if (t.Count > 1 && !t[t.Count - 1].Contains("/")) { tag = t[t.Count - 1]; path = string.Join(" ", t.GetRange(0, t.Count - 1)); }
			int slash = path.LastIndexOf('/');
			GameObject made = new GameObject(path.Substring(slash + 1));
			if (slash >= 0) made.transform.parent = Find(path.Substring(0, slash)).transform;
			if (tag != null) made.tag = tag;
			break;
		case "add":
			g = Take(t, ref i);
			g.AddComponent(TypeOf(Word(t, i)));
			break;
		case "set":
			g = Take(t, ref i);
			comp = Comp(g, Word(t, i));
			string member = Word(t, i + 1), value = Rest(t, i + 2) ?? "";
			for (Type ty = comp.GetType(); ty != null; ty = ty.BaseType)
			{
				FieldInfo fi = ty.GetField(member, All | BindingFlags.DeclaredOnly);
				PropertyInfo pi = ty.GetProperty(member, All | BindingFlags.DeclaredOnly);
				if (fi != null) { fi.SetValue(comp, Value(value, fi.FieldType)); return; }
				if (pi != null && pi.CanWrite) { pi.SetValue(comp, Value(value, pi.PropertyType)); return; }
			}
			throw new Miss("no member " + member + " on " + comp.GetType().Name);
		case "load":
			if (!Build(Rest(t, 0) ?? "0")) Say("no scene " + Rest(t, 0));
			break;
		default:
			Say("unknown command " + cmd);
			break;
		}
	}

	// Builds a scene by name or build index, as a scene load does: the old scene goes first.
	bool Build(string scene)
	{
		int index;
		string name = int.TryParse(scene, out index) && index >= 0 && index < Scenes.Names.Length ? Scenes.Names[index]
			: Array.Find(Scenes.Names, n => n.Equals(scene, StringComparison.OrdinalIgnoreCase));
		MethodInfo m = name == null ? null : typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		Engine.PendingScene = null;
		if (m == null) return false;
		Engine.ClearScene();
		try { m.Invoke(null, null); }
		catch (TargetInvocationException e) { throw e.InnerException; }
		Engine.LoadedScene = name;
		return true;
	}

	// One frame; a scene asked for during it is loaded and gets its first frame.
	void Frame()
	{
		Engine.Step();
		for (int n = 0; Engine.PendingScene != null && n < 10; n++)
		{
			string scene = Engine.PendingScene;
			if (Build(scene)) Engine.Step();
			else Say("no scene " + scene);
		}
	}

	void Safe(Action a)
	{
		try { a(); }
		catch (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			if (e is Miss) Say(e.Message);
			else Say("error: " + e.GetType().Name + (e.TargetSite == null || e.TargetSite.DeclaringType.Assembly == typeof(object).Assembly ? ""
				: " in " + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name) + ": " + e.Message);
		}
	}

	void Show(GameObject g, int depth)
	{
		StringBuilder s = new StringBuilder(new string(' ', 2 * depth)).Append(g.name);
		if (!g.activeInHierarchy) s.Append(" (inactive)");
		UILabel label = g.GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(label.text)) s.Append(" \"").Append(Text(label.text)).Append('"');
		UISprite sprite = g.GetComponent<UISprite>();
		if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName)) s.Append(" sprite:").Append(sprite.spriteName);
		UITexture texture = g.GetComponent<UITexture>();
		Texture tex = texture == null ? null : texture.mainTexture;
		if (tex != null) s.Append(" texture:").Append(string.IsNullOrEmpty(tex.name) ? tex.width + "x" + tex.height : tex.name);
		UIWidget w = g.GetComponent<UIWidget>();
		if (w != null)
		{
			Color c = w.color;
			if (!w.enabled) s.Append(" off");
			if (c.r < 1 || c.g < 1 || c.b < 1) s.AppendFormat(" color:{0},{1},{2}", Math.Round(c.r * 255), Math.Round(c.g * 255), Math.Round(c.b * 255));
			if (w.alpha < 1) s.Append(" alpha:").Append(w.alpha.ToString("0.##", Inv));
		}
		Vector3 p = g.transform.localPosition;
		if (p != Vector3.zero) s.Append(" at ").Append(Math.Round(p.x)).Append(',').Append(Math.Round(p.y)).Append(Math.Round(p.z) == 0 ? "" : "," + Math.Round(p.z));
		AudioSource a = g.GetComponent<AudioSource>();
		if (a != null && a.isPlaying && a.clip != null) s.Append(" playing:").Append(a.clip.name);
		Say(s.ToString());
		foreach (Transform child in g.transform) if (child.gameObject.activeSelf) Show(child.gameObject, depth + 1);
	}

	// A value typed for a member or parameter: @PATH objects, res:PATH assets, numbers, booleans, enums, vectors "x,y[,z]", colours "r,g,b[,a]".
	object Value(string v, Type t)
	{
		// a list or array: elements split at ';'
		Type el = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		if (el != null)
		{
			System.Collections.IList l = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(el));
			foreach (string e in v.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) l.Add(Value(e.Trim(), el));
			if (!t.IsArray) return l;
			Array a = Array.CreateInstance(el, l.Count);
			l.CopyTo(a, 0);
			return a;
		}
		if (v.StartsWith("@"))
		{
			GameObject g = Find(v.Substring(1));
			if (t.IsAssignableFrom(typeof(GameObject))) return g;
			return t == typeof(Transform) ? g.transform : Get(g, t);
		}
		if (v.StartsWith("res:")) return Resources.Load(v.Substring(4));
		if (v == "null" && !t.IsValueType) return null;
		if (t == typeof(string) || t == typeof(object)) return v;
		// an object of a plain class: "member=value,member=value"
		if (t.IsClass && v.Contains("="))
		{
			object o = Activator.CreateInstance(t, true);
			foreach (string kv in v.Split(','))
			{
				FieldInfo f = t.GetField(kv.Substring(0, kv.IndexOf('=')).Trim(), All);
				f.SetValue(o, Value(kv.Substring(kv.IndexOf('=') + 1).Trim(), f.FieldType));
			}
			return o;
		}
		if (t.IsEnum) return Enum.Parse(t, v, true);
		if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color))
		{
			string[] n = v.Split(',');
			float x = F(n[0]), y = F(n[1]), z = n.Length > 2 ? F(n[2]) : 0;
			if (t == typeof(Vector2)) return new Vector2(x, y);
			if (t == typeof(Vector3)) return new Vector3(x, y, z);
			return new Color(x, y, z, n.Length > 3 ? F(n[3]) : 1);
		}
		return Convert.ChangeType(v, t, Inv);
	}

	static GameObject Find(string path)
	{
		string[] parts = path.Split('/');
		foreach (GameObject r in Engine.Roots())
		{
			GameObject g = Walk(r, parts, 0);
			if (g != null) return g;
		}
		throw new Miss("no object " + path);
	}

	static GameObject Walk(GameObject g, string[] parts, int i)
	{
		if (g.name != parts[i]) return null;
		if (i == parts.Length - 1) return g;
		foreach (Transform c in g.transform)
		{
			GameObject f = Walk(c.gameObject, parts, i + 1);
			if (f != null) return f;
		}
		return null;
	}

	// The longest run of words from t[i] that names an object (names may hold spaces, as "UI Root").
	static GameObject Take(List<string> t, ref int i)
	{
		Word(t, i);
		for (int n = t.Count - i; n > 0; n--)
		{
			try { GameObject g = Find(string.Join(" ", t.GetRange(i, n))); i += n; return g; }
			catch (Miss) { }
		}
		int end = t.FindIndex(i, w => w.Contains("/"));
		throw new Miss("no object " + string.Join(" ", t.GetRange(i, end < 0 ? 1 : end - i + 1)));
	}

	// An object a person touches: it must be shown.
	static GameObject Touch(List<string> t, ref int i)
	{
		GameObject g = Take(t, ref i);
		if (!g.activeInHierarchy) throw new Miss(g.name + " is not active");
		return g;
	}

	void Send(GameObject g, string method, params object[] args)
	{
		if (!Engine.Send(g, method, args)) Say("nothing on " + g.name + " takes " + method);
	}

	static T Get<T>(GameObject g) where T : Component { return (T)Get(g, typeof(T)); }

	static Component Get(GameObject g, Type t)
	{
		Component c = g.GetComponent(t);
		if (c == null) throw new Miss("no " + t.Name + " on " + g.name);
		return c;
	}

	static Component Comp(GameObject g, string type) { return Get(g, TypeOf(type)); }

	static Type TypeOf(string name)
	{
		foreach (Assembly a in new[] { typeof(NavigationView).Assembly, typeof(GameObject).Assembly })
			foreach (Type t in a.GetTypes())
				if (t.Name == name || t.FullName == name) return t;
		throw new Miss("no type " + name);
	}

	static List<string> Words(string line)
	{
		List<string> words = new List<string>();
		StringBuilder w = null;
		bool quoted = false;
		foreach (char ch in line + " ")
		{
			if (ch == '"') { quoted = !quoted; w = w ?? new StringBuilder(); }
			else if (char.IsWhiteSpace(ch) && !quoted) { if (w != null) words.Add(w.ToString()); w = null; }
			else (w = w ?? new StringBuilder()).Append(ch);
		}
		return words;
	}

	static string Word(List<string> t, int i)
	{
		if (i >= t.Count) throw new Miss("missing argument");
		return t[i];
	}

	static string Rest(List<string> t, int i) { return i < t.Count ? string.Join(" ", t.GetRange(i, t.Count - i)) : null; }

	static float Num(List<string> t, int i) { return F(Word(t, i)); }

	static float F(string s) { return float.Parse(s, Inv); }

	static string Text(string s)
	{
		s = s.Replace("\n", "\\n");
		return s.Length > 80 ? s.Substring(0, 77) + "..." : s;
	}

	void Say(string line) { output.Append(line).Append('\n'); }
}
