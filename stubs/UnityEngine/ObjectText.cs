// Stand-in for Unity's prefab and scene loading: builds objects from the plain text of
// Resources/*.prefab (and of a test's scene), one line per object;
// a name or value with spaces is written in double quotes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	static class ObjectText
	{
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		/// <summary>With a prefabRoot, the first line holds the root's components and paths are relative
		/// to it; without one, every line starts with a full path and the first parts are the roots.</summary>
		public static GameObject[] Build(string text, GameObject prefabRoot)
		{
			var built = new List<GameObject>();
			var fields = new List<(Component, string, string)>();
			bool first = prefabRoot != null;
			foreach (var raw in text.Split('\n'))
			{
				var line = raw.Split('#')[0].Trim();
				if (line.Length == 0) continue;
				var words = Regex.Matches(line, "(?:[^\\s\"]+|\"[^\"]*\")+").Select(m => m.Value.Replace("\"", "")).ToArray();
				GameObject target;
				int start;
				if (first) { target = prefabRoot; start = 0; first = false; }
				else
				{
					bool inactive = words[0].StartsWith("!");
					target = MakePath(words[0].TrimStart('!'), prefabRoot, built);
					if (inactive) target.selfActive = false;
					start = 1;
				}
				foreach (var w in words.Skip(start))
				{
					int eq = w.IndexOf('=');
					if (eq < 0) { Serialized(target.AddComponent(FindType(w))); continue; }
					int dot = w.IndexOf('.');
					var comp = target.GetComponent(w.Substring(0, dot)) ?? throw new ArgumentException("no component for " + w);
					fields.Add((comp, w.Substring(dot + 1, eq - dot - 1), w.Substring(eq + 1)));
				}
			}
			foreach (var (comp, field, value) in fields) Assign(comp, field, value, prefabRoot, built);
			return built.ToArray();
		}

		static GameObject MakePath(string path, GameObject root, List<GameObject> roots)
		{
			var parts = path.Split('/');
			Transform t = root?.transform;
			foreach (var part in parts)
			{
				var next = t == null ? roots.Find(g => g.name == part)?.transform : t.Find(part);
				if (next == null)
				{
					var g = new GameObject(part, false);
					if (t == null) roots.Add(g);
					else { g.transform.parentT = t; t.children.Add(g.transform); }
					next = g.transform;
				}
				t = next;
			}
			return t.go;
		}

		static GameObject Resolve(string path, GameObject root, List<GameObject> roots)
		{
			if (root != null) return path == "." ? root : root.transform.Find(path)?.go;
			var parts = path.Split(new[] { '/' }, 2);
			var r = roots.Find(g => g.name == parts[0]);
			return parts.Length == 1 || r == null ? r : r.transform.Find(parts[1])?.go;
		}

		static void Assign(Component comp, string name, string value, GameObject root, List<GameObject> roots)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var f = comp.GetType().GetField(name, all);
			var p = f == null ? comp.GetType().GetProperty(name, all) : null;
			var type = f?.FieldType ?? p?.PropertyType ?? throw new ArgumentException(comp.GetType().Name + " has no member " + name);
			object v;
			if (type.IsArray)
			{
				// An array (a list in the inspector): its elements' values, comma-separated.
				var items = value.Split(',');
				var a = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Value(type.GetElementType(), items[i], root, roots), i);
				v = a;
			}
			else v = Value(type, value, root, roots);
			if (f != null) f.SetValue(comp, v); else p.SetValue(comp, v);
		}

		static object Value(Type type, string value, GameObject root, List<GameObject> roots)
		{
			if (!typeof(Object).IsAssignableFrom(type)) return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type);
			var g = Resolve(value, root, roots) ?? throw new ArgumentException("no object at " + value);
			return type == typeof(GameObject) ? g : (object)(type == typeof(Transform) ? g.transform : g.components.FirstOrDefault(type.IsInstanceOfType));
		}

		public static Type FindType(string name)
		{
			lock (types)
			{
				if (types.Count == 0)
					foreach (var a in new[] { "UnityEngine", "NGUI", "Assembly-CSharp" })
						foreach (var x in Assembly.Load(a).GetTypes())
							if (typeof(Component).IsAssignableFrom(x)) types[x.Name] = x;
				return types.TryGetValue(name, out var t) ? t : throw new ArgumentException("no component type " + name);
			}
		}

		/// <summary>Unity's serialization gives a loaded object's serialized strings "" and its arrays and lists empty ones, never null.</summary>
		internal static void Serialized(Component c)
		{
			foreach (var f in Cloner.SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}
	}

	public static class Resources
	{
		/// <summary>Builds the prefab Resources/path.prefab as a template that is not in the scene; null when missing.</summary>
		public static Object Load(string path)
		{
			var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			var file = Path.Combine(folder, path + ".prefab");
			if (!File.Exists(file)) return null;
			var root = new GameObject(Path.GetFileName(path), false);
			ObjectText.Build(File.ReadAllText(file), root);
			return root;
		}
	}
}
