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

		internal static void Advance()
		{
			unscaledDeltaTime = Engine.FrameStep;
			deltaTime = Engine.FrameStep * timeScale;
			time += deltaTime;
			unscaledTime += unscaledDeltaTime;
		}
		internal static void ResetClock() { deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; }
	}

	public static class Input
	{
		static bool down;
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		/// <summary>The host's tap: the button is down for the next frame.</summary>
		public static void Tap() { down = true; }
		internal static void EndFrame() { down = false; }
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data");
		public static string loadedLevelName = "";
		public static bool isPlaying = true;
		public static string version = "1.0.0";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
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
	}

	public enum TouchScreenKeyboardType { Default, NamePhonePad }

	/// <summary>The on-screen keyboard: what the host types lands in the open keyboard and ends the edit.</summary>
	public class TouchScreenKeyboard
	{
		public static TouchScreenKeyboard current;
		public string text;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type)
		{
			return current = new TouchScreenKeyboard { text = text };
		}

		public static void Type(string text)
		{
			if (current == null || current.done) return;
			current.text = text;
			current.done = true;
		}
	}
}
