using UnityEngine;
using com.solvedex.harvest;

///////////////////////////////////////////////////////////
/// <summary>
/// CommonMenuApiController.
/// </summary>
/// <remarks></remarks>
///////////////////////////////////////////////////////////
public class CommonMenuApiController : BaseApiController
{
	///////////////////////////////////////////////////////////
	/// <summary>
	/// Initializes a new instance of the <see cref="CommonMenuApiController"/> class.
	/// </summary>
	/// <remarks></remarks>
	///////////////////////////////////////////////////////////
	public CommonMenuApiController(){}

	public void Send(){
		CommonMenuApi api = new CommonMenuApi();
		api.Send<ResponseCommonMenuParams>(OnSucceed, OnError);
	}

	public void OnSucceed(ResponseParams<ResponseCommonMenuParams> responseParams){
		ResponseCommonMenuParams body = responseParams.body;

		// The notifications are mapped and saved before the base controller is told of success.
		Mapping(body);

		Succeed(GetType());
	}

	public void OnError(NetworkManager.ErrorCode returnCode,string error){
		Log.Info("データを初期化しました。", Log.ERichTextColor.normal);
		Log.Info(string.Format("Server Post Failded : ErrorCode={0}, error={1}", returnCode, error), Log.ERichTextColor.normal);
	}

	/// <summary>
	/// Mapping
	/// </summary>
	void Mapping(ResponseCommonMenuParams res) {
		UserData userData = SingletonMonoBehaviour<GameManager>.Instance.userData;
		userData.ReplaceNewNotification(res.new_notification);
		// The whole UserData is saved under the UserData key after the notifications are replaced.
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<UserData>(userData, SaveKey.Id.UserData.ToString());
		// The home lines, for the 2D characters: this login's in memory, and saved for a later run.
		SingletonMonoBehaviour<CHTInstanceManager>.Instance.Set(SaveKey.Id.HomeSceneMessageInformation, new CMessageInformationES2IOWrapper(res.message_information));
		SingletonMonoBehaviour<PersistentDataManager>.Instance.SaveOther(res.message_information, SaveKey.Id.HomeSceneMessageInformation.ToString());
	}
}
