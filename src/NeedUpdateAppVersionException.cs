/*
 * An exception type that carries no message or data of its own.
 */
using System;

/// <summary> アプリバージョン不一致エラー用Exception </summary>
public class NeedUpdateAppVersionException : Exception
{
	/// <summary>
	/// Without a message, Message falls back to the default text of Exception.
	/// </summary>
	public NeedUpdateAppVersionException() { }
}
