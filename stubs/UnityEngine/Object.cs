// Stand-in for UnityEngine: the base Object (null semantics, Destroy, Instantiate), for running the scripts without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public string name
		{
			get { Component c = this as Component; return c != null && (object)c.go != null ? c.go.name : objName; }
			set { Component c = this as Component; if (c != null && (object)c.go != null) c.go.name = value; else objName = value; }
		}

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { if (!Dead(obj) && !Engine.doomed.Contains(obj)) Engine.doomed.Add(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Deep clone of a GameObject tree (or of a component's object); fields copied, references into the tree remapped.
		public static Object Instantiate(Object original)
		{
			Component oc = original as Component;
			GameObject src = oc != null ? oc.go : original as GameObject;
			// An Object that is neither a GameObject nor a Component comes back as itself and is
			// not copied, whereas Unity clones such assets too.
			if (src == null) return original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(src, null, map);
			clone.name = src.name + "(Clone)";
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map, typeof(Component));
			Engine.Register(clone);
			return oc != null ? (Object)map[oc] : clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, false);
			map[src] = go; map[src.transform] = go.transform;
			go.tag = src.tag; go.layer = src.layer; go.self = src.self;
			Transform t = go.transform, s = src.transform;
			t.lp = s.lp; t.lr = s.lr; t.ls = s.ls;
			if (parent != null) { t.up = parent; parent.children.Add(t); }
			foreach (Component c in src.comps)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = go; go.comps.Add(n); map[c] = n;
				if (c is Behaviour) ((Behaviour)n).on = ((Behaviour)c).on;
			}
			foreach (Transform ch in s.children) CloneTree(ch.gameObject, t, map);
			return go;
		}

		/// <summary>
		/// Every instance field is copied, private and non-serialized ones included, and plain
		/// class instances, arrays and lists are deep-copied. Unity copies only serialized fields
		/// and leaves the others at the values the new instance starts with.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map, Type stop)
		{
			for (Type t = from.GetType(); t != null && t != stop && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object m;
			if (map.TryGetValue(v, out m)) return m;
			Delegate d = v as Delegate;
			if (d != null) return d.Target != null && map.TryGetValue(d.Target, out m) && d.GetInvocationList().Length == 1 ? Delegate.CreateDelegate(d.GetType(), m, d.Method) : d;
			if (v is Object) return v;
			Type t = v.GetType();
			if (t.IsArray)
			{
				Array a = (Array)v, n = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = n;
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				map[v] = l;
				foreach (object e in (IList)v) l.Add(CopyValue(e, map));
				return l;
			}
			if (t.Assembly == typeof(object).Assembly || t.Namespace != null && t.Namespace.StartsWith("System")) return v;
			object c = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			map[v] = c;
			CopyFields(v, c, map, typeof(object));
			return c;
		}
	}
}
