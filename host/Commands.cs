// The host's commands: the input device, the clock and the text "screen" that stand in for Unity's.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using System.Text;
using UnityEngine;

namespace Host
{
	public static class Commands
	{
		/// <summary>The stand-in server that `fail` and `server` act on.</summary>
		public static global::Server.GameServer Server;

		/// <summary>The input device's commands: the game takes none of them while its input is off.</summary>
		static readonly string[] InputCommands = { "tap", "click", "press", "release", "longpress", "drag", "shake" };

		/// <summary>Runs one command line; answers false on quit.</summary>
		public static bool Execute(string line, TextWriter output)
		{
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			if (InputCommands.Contains(words[0]) && !SingletonMonoBehaviour<GameInputManager>.Instance.inputEnable)
			{
				output.WriteLine("input is off");
				return true;
			}
			switch (words[0])
			{
				case "": case "#": return true;
				case "quit": return false;
				case "scene": UnityEngine.SceneManagement.SceneManager.LoadScene(arg); break;
				case "wait": Engine.Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); return true;
				case "tap": Input.Tap(); break;
				case "type": TouchScreenKeyboard.Type(arg); break;
				case "click": Target(arg).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); break;
				case "press": Target(arg).SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver); break;
				case "release": Target(arg).SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); break;
				case "longpress":
					Target(arg).SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					Engine.Wait(1f);
					Target(arg).SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					break;
				case "drag":
					string[] d = arg.Split(' ');
					Target(string.Join(" ", d, 0, d.Length - 2)).SendMessage("OnDrag", new Vector2(float.Parse(d[d.Length - 2]), float.Parse(d[d.Length - 1])), SendMessageOptions.DontRequireReceiver);
					break;
				case "shake":
					Vector3 still = Input.acceleration;
					Input.acceleration = still + new Vector3(2f, 0f, 0f);
					Engine.Frame();
					Input.acceleration = still;
					return true;
				case "set": Set(arg); return true;
				case "fail":
					string[] f = arg.Split(' ');
					Server.FailNext(f[0], f.Length > 1 ? int.Parse(f[1]) : 500, f.Length > 2 ? int.Parse(f[2]) : 1);
					return true;
				case "server":
					string[] v = arg.Split(' ', 2);
					Server.State.SelectToken(v[0]).Replace(JToken.Parse(v[1]));
					return true;
				case "send": FindType(arg).GetMethod("Send", Type.EmptyTypes).Invoke(Activator.CreateInstance(FindType(arg)), null); break;
				case "open": Panel(arg.Split(' ')[0], arg.EndsWith(" fade") ? "OpenWithFadeIn" : "Open"); break;
				case "close": Panel(arg, "Close"); break;
				case "show": output.Write(Show(arg)); return true;
				default: output.WriteLine("unknown command: " + words[0]); return true;
			}
			Engine.Frame();
			return true;
		}

		/// <summary>Fills the memory entry of that type from JSON; a "@PATH" value is that object, or its component of the member's type (of a delegate member: a callback that prints "callback PATH").</summary>
		static void Set(string arg)
		{
			string[] parts = arg.Split(' ', 2);
			Type type = FindType(parts[0]);
			JObject json = parts.Length > 1 ? JObject.Parse(parts[1]) : new JObject();
			var links = json.Properties().Where(p => p.Value.Type == JTokenType.String && ((string)p.Value).StartsWith("@")).ToList();
			foreach (JProperty link in links) link.Remove();
			object value = json.ToObject(type);
			foreach (JProperty link in links)
			{
				MemberInfo member = type.GetMember(link.Name).First();
				Type memberType = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
				GameObject go = typeof(Delegate).IsAssignableFrom(memberType) ? null : Target(((string)link.Value).Substring(1));
				object target = go == null ? Callback(memberType, (string)link.Value) : memberType == typeof(GameObject) ? go : (object)go.GetComponent(memberType);
				if (member is FieldInfo field) field.SetValue(value, target); else ((PropertyInfo)member).SetValue(value, target);
			}
			object manager = SingletonMonoBehaviour<MemoryDataManager>.Instance;
			manager.GetType().GetMethod("Set").MakeGenericMethod(type).Invoke(manager, new[] { value });
		}

		/// <summary>A delegate of that type that prints "callback NAME" when called (a "@NAME" value of a delegate member).</summary>
		static Delegate Callback(Type type, string name)
		{
			var args = type.GetMethod("Invoke").GetParameters().Select(p => System.Linq.Expressions.Expression.Parameter(p.ParameterType)).ToArray();
			var log = System.Linq.Expressions.Expression.Call(typeof(Debug).GetMethod("Log", new[] { typeof(object) }), System.Linq.Expressions.Expression.Constant("callback " + name.Substring(1), typeof(object)));
			return System.Linq.Expressions.Expression.Lambda(type, log, args).Compile();
		}

		public static Type FindType(string name)
		{
			Type found = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.FullName == name || t.Name == name);
			if (found == null) throw new ArgumentException("no type " + name);
			return found;
		}

		static GameObject Target(string path)
		{
			GameObject go = GameObject.Find(path.StartsWith("/") ? path : "/" + path) ?? GameObject.Find(path);
			if (go == null) throw new ArgumentException("no active object " + path);
			// The pointer is over the object, as a finger on it would be.
			Input.mousePosition = new Vector3(Screen.width / 2f + go.transform.position.x, Screen.height / 2f + go.transform.position.y, 0f);
			return go;
		}

		/// <summary>PanelManager's Open, OpenWithFadeIn or Close of the panel controller type of that name.</summary>
		static void Panel(string type, string method)
		{
			Type t = Resources.FindType(type);
			try { typeof(PanelManager).GetMethod(method).MakeGenericMethod(t).Invoke(SingletonMonoBehaviour<PanelManager>.Instance, null); }
			catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
		}

		/// <summary>The screen: the active hierarchy under the path, with each label's text and sprite's name.</summary>
		public static string Show(string path)
		{
			var text = new StringBuilder();
			if (path == "") foreach (GameObject root in Engine.AllObjects().Where(g => g.transform.parent == null)) Print(root, 0, text);
			else Print(Target(path), 0, text);
			return text.ToString();
		}

		static void Print(GameObject go, int depth, StringBuilder text)
		{
			if (!go.activeInHierarchy) return;
			text.Append(new string(' ', depth * 2)).Append(go.name);
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is UILabel label) text.Append(" [" + label.text.Replace("\n", "\\n") + "]");
				else if (c is UnityEngine.UI.Text t) text.Append(" [" + t.text + "]");
				else if (c is UISprite sprite) text.Append(" <" + sprite.spriteName + ">");
				else if (c is UITexture texture && texture.mainTexture != null) text.Append(" {" + texture.mainTexture.name + "}");
				else if (c is UIButton button && !button.isEnabled) text.Append(" (disabled)");
			}
			text.AppendLine();
			foreach (Transform child in go.transform) Print(child.gameObject, depth + 1, text);
		}
	}
}
