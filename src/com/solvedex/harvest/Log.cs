/*
 * Wraps Unity's Debug logging at info, warning and error level, and joins a class and method name
 * into a "Class::Method" label for messages.
 */
using UnityEngine;

namespace com.solvedex.harvest
{
	/// <summary>
	/// The game's log: every line goes to the console.
	/// </summary>
	public static class Log
	{
		public enum ERichTextColor
		{
			normal,
			orange
		}

		public static void Info(string message)
		{
			Debug.Log(message);
		}

		/// <summary>
		/// The color argument is ignored here and in the Warn overload, so the text is logged
		/// unchanged.
		/// </summary>
		public static void Info(string message, ERichTextColor color)
		{
			Debug.Log(message);
		}

		public static void Warn(string message)
		{
			Debug.LogWarning(message);
		}

		public static void Warn(string message, ERichTextColor color)
		{
			Debug.LogWarning(message);
		}

		public static void Error(object message)
		{
			Debug.LogError(message);
		}

		public static string CreateCalledFunctionName(string className, string functionName)
		{
			return className + "::" + functionName;
		}
	}
}
