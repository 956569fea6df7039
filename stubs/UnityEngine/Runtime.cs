// Stand-ins for UnityEngine's Time, Input, Application, Debug, Screen and TouchScreenKeyboard (Unity
// cannot run here): a fixed simulated clock, an input device the host drives, and the console as the log.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float timeSinceLevelLoad { get { return time; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			unscaledDeltaTime = Engine.FrameStep;
			deltaTime = Engine.FrameStep * timeScale;
			time += deltaTime;
			unscaledTime += unscaledDeltaTime;
			frameCount++;
		}
		internal static void ResetClock() { deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; frameCount = 0; }
	}

	public static class Input
	{
		static bool down, held, up;
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static int touchCount { get { return held ? 1 : 0; } }
		public static bool multiTouchEnabled;

		/// <summary>The host's tap: the button is down for the next frame and up in the one after.</summary>
		public static void Tap() { down = held = true; }
		internal static void EndFrame()
		{
			up = down;
			down = held = false;
		}
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");
		public static string dataPath = AppContext.BaseDirectory;
		public static string loadedLevelName = "";
		public static bool isPlaying = true;
		public static string version = "1.0.0";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = 60;
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("[warn] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
		public static void LogException(Exception e) { Console.WriteLine("[exception] " + e); }
	}

	public static class Screen
	{
		public static int width = 1136, height = 640;
		public static int sleepTimeout;
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	/// <summary>The on-screen keyboard: what the host types lands in the open keyboard and ends the edit.</summary>
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard current;
		public string text;
		public bool done;
		public bool active = true;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type)
		{
			return current = new TouchScreenKeyboard { text = text };
		}

		public static void Type(string text)
		{
			if (current == null || current.done) return;
			current.text = text;
			current.done = true;
			current.active = false;
		}
	}
}
