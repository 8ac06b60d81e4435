// Stand-in for UnityEngine: GameObject (components, activity, tags, layers, Find), for running the scripts without Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true, inScene;
		Transform tr;
		/// <summary>
		/// This is a plain field and takes any string. In Unity, setting a tag that is not defined
		/// in the project throws.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		/// <summary>
		/// While Layout builds a prefab (Engine.building is set), the new object is not registered
		/// with the scene. In Unity, every new GameObject joins the active scene.
		/// </summary>
		public GameObject(string name) : this(name, !Engine.building) { }
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			tr = new Transform(); tr.go = this; comps.Add(tr);
			if (scene) Engine.Register(this);
		}

		public Transform transform { get { return tr; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (tr.up == null || tr.up.go.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (inScene && was != activeInHierarchy) Engine.Activate(this, !was);
		}

		public T GetComponent<T>() { foreach (Component c in comps) if (c is T) return (T)(object)c; return default(T); }
		public Component GetComponent(Type type) { foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
		public T[] GetComponents<T>() { return comps.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T t = GetComponent<T>();
			if (t != null) return t;
			foreach (Transform ch in tr.children) { t = ch.go.GetComponentInChildren<T>(); if (t != null) return t; }
			return default(T);
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}
		void Collect<T>(List<T> list, bool inactive)
		{
			if (!inactive && !activeInHierarchy) return;
			foreach (Component c in comps) if (c is T) list.Add((T)(object)c);
			foreach (Transform ch in tr.children) ch.go.Collect(list, inactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { Type t = Engine.FindType(className); return t == null ? null : AddComponent(t); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			// as Unity's serializer, public List and array members start empty, not null
			foreach (System.Reflection.FieldInfo f in type.GetFields())
				if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			c.go = this; comps.Add(c);
			if (inScene && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!Engine.Send(this, methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		// Active scene objects only, by name or by "/"-path.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			int first = name.StartsWith("/") ? 1 : 0;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i >= first && t != null && t.go.name == parts[i]) { t = t.up; i--; }
				if (i < first && (first == 0 || t == null)) return go;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Engine.objects.ToArray()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}
}
