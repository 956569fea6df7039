/*
 * An exception whose message is also kept in the public errorMessage field.
 */
using System;

/// <summary> データ引き継ぎ済みエラー用Exception </summary>
public class DataTransferredException : Exception
{
	public string errorMessage;

	public DataTransferredException(string message) : base(message)
	{
		errorMessage = message;
	}
}
