using System;

/// <summary>
/// A reply that came without its header; NetworkManager resends the request.
/// </summary>
public class ResponseHeaderException : Exception
{
	public ResponseHeaderException(string message) : base(message)
	{
	}
}
