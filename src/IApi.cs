using System;

/// <summary>
/// One server API: sends its request and hands the reply or the error back.
/// </summary>
public interface IApi
{
	void Send<BodyType>(Action<ResponseParams<BodyType>> onSucceed, Action<NetworkManager.ErrorCode, string> onError) where BodyType : ResponseBodyParams;
}
