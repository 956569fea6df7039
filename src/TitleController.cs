/*
 * Runs the title login. Start sets the title state and enables the buttons, and the first tap
 * disables them and sends the startup request. On success the reply fills the memory store, user
 * data, tutorial step and saved instances, and the home scene loads with the common menu and
 * character list sends handed to it. On failure the buttons come back for another tap.
 */
using System.Collections.Generic;
using UnityEngine;
using com.solvedex.harvest;

/// <summary>
/// The title screen: readies its buttons, and a tap logs in and goes home.
/// </summary>
public class TitleController : MonoBehaviour
{
	private TitleInputHandler inputHandler;

	/// <summary>
	/// Ignores further taps while a startup request is pending; only an error clears it.
	/// </summary>
	private bool loggingIn;

	private void Start()
	{
		// The title's state, which the login bonus after the next login moves on.
		SingletonMonoBehaviour<GameManager>.Instance.state.ChangeState(GameState.State.Title);
		inputHandler = GetComponent<TitleInputHandler>();
		inputHandler.Init();
		inputHandler.EnableButtonInTitle(true);
	}

	private void Update()
	{
		if (loggingIn || !Input.GetMouseButtonDown(0))
		{
			return;
		}
		loggingIn = true;
		inputHandler.EnableButtonInTitle(false);
		new StartupApi().Send<ResponseStartupParams>(OnSucceed, OnError);
	}

	private void OnSucceed(ResponseParams<ResponseStartupParams> responseParams)
	{
		ResponseStartupParams body = responseParams.body;
		SingletonMonoBehaviour<MemoryDataManager>.Instance.Set(body);
		SingletonMonoBehaviour<GameManager>.Instance.userData = new UserData(body);
		SingletonMonoBehaviour<GameManager>.Instance.state.UpdateTutorialStep((GameState.TutorialStep)body.gmd_user.tutorial_step);
		CHTInstanceManager instances = SingletonMonoBehaviour<CHTInstanceManager>.Instance;
		instances.Set(SaveKey.Id.MultiLoginBunusPageActive, new CHTWrapper<bool>(body.m_multiLoginBunusPageActive));
		// An empty version leaves any earlier stored value in place.
		if (!string.IsNullOrEmpty(body.database_version))
		{
			instances.Set(SaveKey.Id.DatabaseVersion, new CHTWrapper<string>(body.database_version));
		}
		if (!string.IsNullOrEmpty(body.last_login))
		{
			// Parsed with the invariant culture so the device locale cannot change how the date
			// reads.
			instances.Set(SaveKey.Id.LastLoginTime, new CHTWrapper<string>(DateTimeUtil.DateToString(System.DateTime.Parse(body.last_login, System.Globalization.CultureInfo.InvariantCulture))));
		}
		Log.Info("ログインしました。user_id=" + body.gmd_user.user_id);
		SingletonMonoBehaviour<SceneManager>.Instance.Load(SceneManager.Scene.HomeScene, new List<System.Action>
		{
			new CommonMenuApiController().Send,
			new CharacterListApiController().Send
		});
	}

	private void OnError(NetworkManager.ErrorCode code, string error)
	{
		loggingIn = false;
		inputHandler.EnableButtonInTitle(true);
	}
}
