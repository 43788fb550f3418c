// Stand-in for Unity's scene graph: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Collider and Camera, with Unity's rules for Find, SendMessage, activation, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return Cloner.Clone(go, out _);
			if (original is Component c)
			{
				Cloner.Clone(c.gameObject, out var map);
				return map[c];
			}
			throw new ArgumentException("Instantiate: unsupported object " + original);
		}

		public static void Destroy(Object obj) { if (!(obj is null)) Player.destroyQueue.Add(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DontDestroyOnLoad(Object obj) { }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool inScene;
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool addToScene)
		{
			this.name = name;
			var t = new Transform();
			t.go = this;
			components.Add(t);
			if (addToScene) { inScene = true; Player.roots.Add(this); }
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentT)
					if (!t.go.selfActive) return false;
				return transform.Root.go.inScene && !destroyed;
			}
		}

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			Player.ChangeHierarchy(this, () => selfActive = value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			var list = new List<T>();
			foreach (var g in transform.Subtree())
				if (g.activeInHierarchy) foreach (var c in g.components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parentT)
			{
				var c = t.go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}

		public void SendMessage(string methodName) { Send(methodName, false, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Send(methodName, true, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Send(methodName, true, value, options); }

		void Send(string methodName, bool hasValue, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var c in components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed) continue;
				var m = Player.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				var ps = m.GetParameters();
				object[] args;
				if (ps.Length == 0) args = null;
				else if (ps.Length == 1 && hasValue) args = new[] { value };
				else
				{
					Player.Fail("Failed to call function " + methodName + " of class " + c.GetType().Name + ": it needs " + ps.Length + " parameter(s)");
					continue;
				}
				object result = Player.Invoke(mb, m, args);
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Player.Fail("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string name)
		{
			bool fromRoot = name.StartsWith("/");
			var parts = name.Trim('/').Split('/');
			foreach (var g in Player.AllObjects())
			{
				if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parentT;
					ok = t != null && t.go.name == parts[i];
				}
				if (ok && (!fromRoot || t.parentT == null)) return g;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Player.Fail("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			Player.coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopAllCoroutines()
		{
			foreach (var co in Player.coroutines) if (co.owner == this) co.done = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 1;
		/// <summary>
		/// Returns the first active object that has a Camera, whatever its tag; Unity picks the
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (var g in Player.AllObjects())
					if (g.activeInHierarchy && g.GetComponent<Camera>() is Camera c) return c;
				return null;
			}
		}
		/// <summary>
		/// Returns the point unchanged; Unity projects it through the camera into pixels.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
	}

	/// <summary>Instantiate: deep copy of an object, its children and its components' serialized fields.</summary>
	static class Cloner
	{
		public static GameObject Clone(GameObject original, out Dictionary<Object, Object> map)
		{
			map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.inScene = true;
			Player.roots.Add(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var n = new GameObject(g.name, false) { layer = g.layer, selfActive = g.selfActive };
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localScale = g.transform.localScale;
			if (parent != null) { n.transform.parentT = parent; parent.children.Add(n.transform); }
			foreach (var c in g.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType());
				nc.go = n;
				n.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in g.transform.children.ToArray()) CopyTree(child.go, n.transform, map);
			return n;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Collider fc) ((Collider)to).enabled = fc.enabled;
			if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
			foreach (var f in SerializedFields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		/// <summary>The fields Unity serializes: public or [SerializeField], of a serializable type, declared below MonoBehaviour.</summary>
		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && Serializable(f.FieldType)) yield return f;
		}

		/// <summary>
		/// Custom classes and structs marked [Serializable] are not copied here, though Unity
		/// serializes them; only primitives, enums, strings, Unity objects, Unity value types and
		/// arrays or lists of these are copied.
		/// </summary>
		internal static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (v is Array a)
			{
				var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (var x in l) copy.Add(Remap(x, map));
				return copy;
			}
			return v;
		}
	}
}
