// Stand-in for UnityEngine.GameObject (Unity cannot run here): a named node with components, active
// flags, Find by name or path over active objects, SendMessage by reflection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only DontRequireReceiver exists here; Unity's enum also has RequireReceiver, which makes
	/// SendMessage log an error when no component has the method.
	/// </summary>
	public enum SendMessageOptions { DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool keep;
		internal bool inScene;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool addToScene)
		{
			this.name = name;
			var t = new Transform();
			t.gameObjectValue = this;
			components.Add(t);
			if (addToScene) Engine.AddRoot(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfValue && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (!was && activeInHierarchy) Engine.Awaken(this);
			else if (was && !activeInHierarchy) Engine.Disabled(this);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			Collect(this, found, includeInactive);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !go.activeSelf) return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform c in go.transform.children) Collect(c.gameObject, found, includeInactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			var c = (Component)Activator.CreateInstance(t);
			c.gameObjectValue = this;
			components.Add(c);
			if (activeInHierarchy) Engine.AwakenComponent(c);
			return c;
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			// Every MonoBehaviour gets the call here, even on an inactive object, and the options
			// argument is ignored; Unity sends no messages to inactive objects.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, method, value);
		}

		/// <summary>Unity's Find: a name, or a path of names split by '/' (a leading '/' starts at a root); active objects only.</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split('/');
				foreach (GameObject root in Engine.roots.ToArray())
				{
					if (!name.StartsWith("/"))
					{
						foreach (GameObject go in Engine.AllObjects())
							if (go.name == parts[0] && go.activeInHierarchy)
							{
								Transform t = go.transform.Find(string.Join("/", parts.Skip(1)));
								if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
							}
						return null;
					}
					if (root.name != parts[0] || !root.activeInHierarchy) continue;
					Transform found = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
				return null;
			}
			return Engine.AllObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}
}
