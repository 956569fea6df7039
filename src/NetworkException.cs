using System;

/// <summary>
/// A failed exchange with the server. Without an HTTP status the failure is already complete
/// (Failure); with one, the status code still has to be shown.
/// </summary>
public class NetworkException : Exception
{
	public string errorMessage;

	public EventDelegate.Callback move;

	public ErrorMessage.ErrorCode failedErrorCode;

	public NetworkException(string msg, int code) : base(msg)
	{
		errorMessage = msg;
		failedErrorCode = ErrorMessage.ErrorCode.CommonError;
	}

	public NetworkException(string msg) : this(msg, null)
	{
	}

	public NetworkException(string msg, EventDelegate.Callback move) : base(msg)
	{
		errorMessage = msg;
		this.move = move;
		failedErrorCode = ErrorMessage.ErrorCode.Failure;
	}
}
