// Stand-in for UnityEngine.Resources (Unity cannot run here): Load(path) reads <Resources>/<path>.json.
// A view is {"name","active","components":[{"type":..., field: value}],"children":[...]}; a value
// "@Some/Path" is the object at that path inside the view, or its component of the field's type.
// An asset placeholder is {"asset":"Texture2D"} or {"asset":"AudioClip","length":seconds}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The folder that holds the views and placeholders; the host and tests set it.</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Dictionary<string, Type> types;

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			if (!cache.TryGetValue(path, out Object o))
			{
				string file = Path.Combine(Folder, path + ".json");
				if (!File.Exists(file)) return null;
				// A TextAsset is read anew on every call and never cached, so two loads give two
				// different objects; Unity hands back the same loaded asset. If the path was
				// already cached as a view, a TextAsset request reaches the type check below and
				// gives null.
				if (type == typeof(TextAsset)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				cache[path] = o = Build(JObject.Parse(File.ReadAllText(file)), Path.GetFileName(path));
			}
			if (o is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return type.IsInstanceOfType(o) ? o : null;
		}

		static Object Build(JObject json, string name)
		{
			string asset = (string)json["asset"];
			if (asset == null) return BuildView(json);
			Object o = asset == "AudioClip" ? new AudioClip { lengthValue = (float?)json["length"] ?? 1f } : new Texture2D(2, 2);
			o.name = name;
			return o;
		}

		/// <summary>Builds a view's object tree outside the scene: a template that Instantiate copies.</summary>
		public static GameObject BuildView(JObject json)
		{
			var links = new List<Action<GameObject>>();
			GameObject root = BuildNode(json, links, null);
			foreach (Action<GameObject> link in links) link(root);
			return root;
		}

		static GameObject BuildNode(JObject json, List<Action<GameObject>> links, Transform parent)
		{
			var go = new GameObject((string)json["name"] ?? "View", false);
			go.activeSelfValue = (bool?)json["active"] ?? true;
			if (parent != null) { go.transform.parentValue = parent; parent.children.Add(go.transform); }
			if (json["position"] is JArray p) go.transform.localPosition = new Vector3((float)p[0], (float)p[1], p.Count > 2 ? (float)p[2] : 0);
			foreach (JObject c in (json["components"] as JArray ?? new JArray()).Cast<JObject>())
			{
				Type t = FindType((string)c["type"]);
				var comp = (Component)Activator.CreateInstance(t);
				comp.gameObjectValue = go;
				go.components.Add(comp);
				foreach (JProperty prop in c.Properties())
					if (prop.Name != "type") SetMember(comp, prop.Name, prop.Value, links);
			}
			foreach (JObject child in (json["children"] as JArray ?? new JArray()).Cast<JObject>()) BuildNode(child, links, go.transform);
			return go;
		}

		static void SetMember(Component comp, string name, JToken value, List<Action<GameObject>> links)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = null;
			for (Type t = comp.GetType(); t != null && f == null; t = t.BaseType) f = t.GetField(name, all | BindingFlags.DeclaredOnly);
			PropertyInfo p = f == null ? comp.GetType().GetProperty(name, all) : null;
			if (f == null && p == null) throw new InvalidDataException(comp.GetType().Name + " has no member " + name);
			Type type = f != null ? f.FieldType : p.PropertyType;
			Action<object> set = v => { if (f != null) f.SetValue(comp, v); else p.SetValue(comp, v); };
			if (value.Type == JTokenType.String && ((string)value).StartsWith("@"))
			{
				string path = ((string)value).Substring(1);
				links.Add(root => set(Resolve(root, path, type)));
			}
			else if (value is JArray arr && arr.Any(v => v.Type == JTokenType.String && ((string)v).StartsWith("@")))
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				links.Add(root =>
				{
					var items = arr.Select(v => Resolve(root, ((string)v).Substring(1), element)).ToList();
					if (type.IsArray) { Array a = Array.CreateInstance(element, items.Count); for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i); set(a); }
					else { var l = (System.Collections.IList)Activator.CreateInstance(type); foreach (object i in items) l.Add(i); set(l); }
				});
			}
			else if (type == typeof(Texture) || type == typeof(Texture2D)) set(new Texture2D(2, 2) { name = (string)value });
			else set(value.ToObject(type));
		}

		static object Resolve(GameObject root, string path, Type type)
		{
			Transform t = path == "" || path == "." ? root.transform : root.transform.Find(path);
			if (t == null) throw new InvalidDataException("No object at " + path + " in view " + root.name);
			if (type == typeof(GameObject)) return t.gameObject;
			if (type == typeof(Transform)) return t;
			return t.gameObject.GetComponent(type);
		}

		/// <summary>The component type of that simple name, from the loaded assemblies.</summary>
		public static Type FindType(string name)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] ts;
					try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
					foreach (Type t in ts)
						if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !types.ContainsKey(t.Name)) types[t.Name] = t;
				}
			}
			// An unknown name clears the table, so the next lookup scans the loaded assemblies
			// again. Only the first type found for each simple name is kept.
			if (!types.TryGetValue(name, out Type found)) { types = null; throw new InvalidDataException("No component type " + name); }
			return found;
		}
	}

	public class TextAsset : Object
	{
		public string text;
		public TextAsset(string text) { this.text = text; }
	}
}
