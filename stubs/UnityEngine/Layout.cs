// Stand-in for UnityEngine: prefabs read from layout JSON files (format in README.md), for running the scripts without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class Layout
	{
		// A prefab GameObject (not in the scene), or null when the JSON is no layout.
		internal static GameObject Build(string json)
		{
			JsonElement root;
			try { root = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).RootElement; }
			catch (JsonException) { return null; }
			JsonElement x;
			if (root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("components", out x) && !root.TryGetProperty("children", out x)) return null;
			var pending = new List<KeyValuePair<Component, JsonElement>>();
			bool was = Engine.building;
			Engine.building = true;
			try
			{
				GameObject go = Node(root, null, pending);
				foreach (var p in pending) Fill(p.Key, p.Value, go);
				return go;
			}
			finally { Engine.building = was; }
		}

		static GameObject Node(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> pending)
		{
			JsonElement v;
			GameObject go = new GameObject(e.TryGetProperty("name", out v) ? v.GetString() : "GameObject", false);
			if (parent != null) { go.transform.up = parent; parent.children.Add(go.transform); }
			if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) go.layer = v.ValueKind == JsonValueKind.Number ? v.GetInt32() : LayerMask.NameToLayer(v.GetString());
			if (e.TryGetProperty("active", out v)) go.self = v.GetBoolean();
			if (e.TryGetProperty("pos", out v)) go.transform.lp = (Vector3)Value(v, typeof(Vector3), null);
			if (e.TryGetProperty("scale", out v)) go.transform.ls = (Vector3)Value(v, typeof(Vector3), null);
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
				{
					string name = c.GetProperty("type").GetString();
					Type t = Engine.FindType(name);
					if (t == null || !typeof(Component).IsAssignableFrom(t)) throw new Exception("Layout: unknown component type " + name);
					// one added earlier by [RequireComponent] (and not yet listed) is taken instead of a second one
					Component comp = go.comps.Find(k => k.GetType() == t && !pending.Exists(q => q.Key == k)) ?? go.AddComponent(t);
					pending.Add(new KeyValuePair<Component, JsonElement>(comp, c));
				}
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement c in v.EnumerateArray()) Node(c, go.transform, pending);
			return go;
		}

		static void Fill(object target, JsonElement e, GameObject root)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				if (p.Name == "type" && target is Component) continue;
				Type t = target.GetType();
				FieldInfo f = null; PropertyInfo pr = null;
				// Any field, private or public, or any writable property is set here, and property
				// setters run (setting AudioSource.clip calls Stop). Unity's serializer writes
				// only public or SerializeField fields and runs no setters.
				for (Type b = t; b != null && f == null && pr == null; b = b.BaseType)
				{
					const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
					f = b.GetField(p.Name, all);
					PropertyInfo q = f == null ? b.GetProperty(p.Name, all) : null;
					if (q != null && q.CanWrite) pr = q;
				}
				if (f == null && pr == null) throw new Exception("Layout: " + t.Name + " has no member " + p.Name);
				object value = Value(p.Value, f != null ? f.FieldType : pr.PropertyType, root);
				if (f != null) f.SetValue(target, value); else pr.SetValue(target, value);
			}
		}

		static object Value(JsonElement v, Type type, GameObject root)
		{
			switch (v.ValueKind)
			{
				case JsonValueKind.Null: return null;
				case JsonValueKind.True: case JsonValueKind.False: return v.GetBoolean();
				case JsonValueKind.Number:
					if (type.IsEnum) return Enum.ToObject(type, v.GetInt64());
					return Convert.ChangeType(v.GetDouble(), type == typeof(object) ? typeof(double) : type, CultureInfo.InvariantCulture);
				case JsonValueKind.String:
					string s = v.GetString();
					if (type.IsEnum) return Enum.Parse(type, s, true);
					if (s.StartsWith("res:")) return Pick(Resources.Load(s.Substring(4)), type);
					if (s.StartsWith("@") && (typeof(Object).IsAssignableFrom(type) || type == typeof(object)))
					{
						Transform t = s == "@" ? root.transform : root.transform.Find(s.Substring(1));
						if (t == null) throw new Exception("Layout: no object " + s);
						return Pick(t.gameObject, type);
					}
					return s;
				case JsonValueKind.Array:
					var items = new List<JsonElement>(v.EnumerateArray());
					if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Vector4) || type == typeof(Color) || type == typeof(Quaternion) || type == typeof(Rect))
					{
						float[] n = items.ConvertAll(i => i.GetSingle()).ToArray();
						Func<int, float> at = i => i < n.Length ? n[i] : 0;
						if (type == typeof(Vector2)) return new Vector2(at(0), at(1));
						if (type == typeof(Vector3)) return new Vector3(at(0), at(1), at(2));
						if (type == typeof(Vector4)) return new Vector4(at(0), at(1), at(2), at(3));
						if (type == typeof(Rect)) return new Rect(at(0), at(1), at(2), at(3));
						if (type == typeof(Quaternion)) return Quaternion.Euler(at(0), at(1), at(2));
						return new Color(at(0), at(1), at(2), n.Length > 3 ? n[3] : 1);
					}
					Type el = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
					IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(el));
					foreach (JsonElement i in items) list.Add(Value(i, el, root));
					if (!type.IsArray) return list;
					Array a = Array.CreateInstance(el, list.Count);
					list.CopyTo(a, 0);
					return a;
				default:
					object o = Activator.CreateInstance(type, true);
					Fill(o, v, root);
					return o;
			}
		}

		// The GameObject, its Transform or its component of the wanted type.
		static object Pick(Object o, Type type)
		{
			GameObject go = o as GameObject;
			if (go == null || type.IsInstanceOfType(o)) return o;
			return go.GetComponent(type);
		}
	}
}
