using System;

/// <summary>
/// Around the home character: the birthday and flags its lines depend on, its speech bubble, its
/// voice volume and whether touches reach it.
/// </summary>
public class CharacterManager : SingletonMonoBehaviour<CharacterManager>
{
	public DateTime birthday;

	public bool enableInfo;

	public bool enableEvent;

	public bool enableTarget;

	private bool enableTouch = true;

	private CStandingCharacterMessageWindow messageWindow;

	private void Awake()
	{
		// The home lines an earlier run saved, for the 2D characters.
		CHTInstanceManager instances = SingletonMonoBehaviour<CHTInstanceManager>.Instance;
		if (!instances.IsValueExist(SaveKey.Id.HomeSceneMessageInformation))
		{
			CMessageInformationES2IOWrapper lines = CMessageInformationES2IOWrapper.Load();
			if (lines != null)
			{
				instances.Set(SaveKey.Id.HomeSceneMessageInformation, lines);
			}
		}
	}

	public DateTime GetBirthday()
	{
		return birthday;
	}

	public bool GetEnableInfo()
	{
		return enableInfo;
	}

	public bool GetEnableEvent()
	{
		return enableEvent;
	}

	public bool GetEnableTarget()
	{
		return enableTarget;
	}

	public bool GetEnableTouch()
	{
		return enableTouch;
	}

	public void SetEnableTouch(bool value)
	{
		enableTouch = value;
	}

	/// <summary>The bubble in the scene, or null when the scene has none.</summary>
	private CStandingCharacterMessageWindow MessageWindow()
	{
		if (messageWindow == null)
		{
			messageWindow = FindObjectOfType<CStandingCharacterMessageWindow>();
		}
		return messageWindow;
	}

	public void InitializeMessageWindow()
	{
		if (MessageWindow() != null)
		{
			messageWindow.InitializeChildren();
		}
	}

	public void PlayMessage(string message)
	{
		if (MessageWindow() != null)
		{
			messageWindow.PlayMessage(message);
		}
	}

	public void ForcePlayMessage(string message)
	{
		if (MessageWindow() != null)
		{
			messageWindow.ForcePlayMessage(message);
		}
	}

	/// <summary>The voice has ended. The bubble keeps its own time, so nothing here waits on it.</summary>
	public void FinishedVoicePlaying()
	{
	}

	/// <summary>The saved voice volume goes to both voice managers.</summary>
	public void SetVolume()
	{
		OptionMenuData option = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<OptionMenuData>(SaveKey.Id.OptionMenuData.ToString());
		SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance.SetVolume(option.voiceVolume);
		SingletonMonoBehaviour<GameMascotVoiceManager>.Instance.SetVolume(option.voiceVolume);
	}
}
