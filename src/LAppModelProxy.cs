using System;
using System.Collections;
using System.Collections.Generic;
using api.response.data;
using UnityEngine;

/// <summary>
/// The Unity side of a standing character: loads the model once the login is through, runs it
/// every frame, and hands it the touches (NGUI's press and drag on this object) and the setters.
/// </summary>
public class LAppModelProxy : CStandingCharacter
{
	public string CharacterName = "akari";

	public int CharacterID = 2;

	public int Costume = 1;

	public int JobRank = 1;

	[NonSerialized]
	public bool released;

	[NonSerialized]
	public int m_lAppModelBeforeMotionNo = -1;

	/// <summary>The login greeting plays once a run, until unlocked again.</summary>
	private static bool playLoginVoice = true;

	protected LAppModel model;

	private Vector3 touchPosition;

	/// <summary>
	/// Once the state has left the title's (the login bonus's downloads have ended), loads the user's
	/// main character in its costume; the character set here when the saved list names none. Reached
	/// by a login (the title's state), it unlocks the greeting first.
	/// </summary>
	private IEnumerator Start()
	{
		com.solvedex.harvest.GameManager game = SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance;
		if (game.state.state == GameState.State.Title)
		{
			UnlockPlayLoginVoice();
		}
		while (game.state.state == GameState.State.Title)
		{
			yield return null;
		}
		List<CharacterList> list = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<SaveCharacterList>(SaveKey.Id.SaveCharacterList.ToString()).character;
		CharacterList main = list == null ? null : list.Find(c => c.is_main);
		UserCharacter character = main == null ? null : game.userData.userCharacter.Find(c => c.character_id == main.character_id);
		if (character == null)
		{
			Load();
			yield break;
		}
		UserCostume costume = character.have_costume_ids.Find(c => c.costume_id == character.costume_id);
		Load(CommonUtil.CharacterNumToLive2DPath(character.character_id), character.character_id, costume == null ? Costume : costume.clothes_id, JobRank);
	}

	public override void Load()
	{
		released = false;
		model = CreateCharacterInstance();
	}

	public override void Load(string in_characterName, int in_characterID, int in_costume, int in_jobRank)
	{
		CharacterName = in_characterName;
		CharacterID = in_characterID;
		Costume = in_costume;
		JobRank = in_jobRank;
		Load();
	}

	protected override LAppModel CreateCharacterInstance()
	{
		LAppModel introRet = new LAppModel();
		introRet.Initialize(this.CreateCharacterInstanceInitializeArgument());
		introRet.LoadFromStreamingAssets(Application.persistentDataPath + "/live2d/" + CharacterName, CharacterName + "_model.json");
		return introRet;
	}

	protected override LAppModel.CLAppModelInitializeArgument CreateCharacterInstanceInitializeArgument()
	{
		return this.CreateCharacterInstanceInitializeArgument(this);
	}

	protected override LAppModel.CLAppModelInitializeArgument CreateCharacterInstanceInitializeArgument(LAppModelProxy in_controller)
	{
		return new LAppModel.CLAppModelInitializeArgument(in_controller);
	}

	public override LAppModel GetModel()
	{
		return model;
	}

	public override void Release()
	{
		released = true;
	}

	public override bool UnlockPlayLoginVoice()
	{
		playLoginVoice = true;
		return true;
	}

	/// <summary>True the first time it is asked after a start or an unlock.</summary>
	public override bool ShouldPlayVoice()
	{
		bool result = playLoginVoice;
		playLoginVoice = false;
		return result;
	}

	public override void SetSpecificIdleId(int value) { model.SetSpecificIdleId(value); }
	public override void StartMotion(string group, int no) { model.StartMotion(group, no, 2); }
	public override void SetExpression(int no) { model.SetExpression(no); }
	public override void SetBirthday(DateTime value) { model.SetBirthday(value); }
	public override void SetEnableInfo(bool value) { model.SetEnableInfo(value); }
	public override void SetEnableEvent(bool value) { model.SetEnableEvent(value); }
	public override void SetEnableTarget(bool value) { model.SetEnableTarget(value); }

	protected virtual void Update()
	{
		if (this.IsExist<LAppModel>(this.model))
		{
			this.model.Update();
		}
	}

	protected virtual void OnRenderObject()
	{
		if (this.IsExist<LAppModel>(this.model))
		{
			this.model.Draw();
		}
	}

	/// <summary>NGUI's press on this object, where the pointer is.</summary>
	private void OnPress(bool isDown)
	{
		if (!this.IsExist<LAppModel>(this.model))
		{
			return;
		}
		if (isDown)
		{
			touchPosition = Input.mousePosition;
			model.TouchesBegan(touchPosition);
		}
		else
		{
			model.TouchesEnded(touchPosition);
		}
	}

	private void OnDrag(Vector2 delta)
	{
		if (!this.IsExist<LAppModel>(this.model))
		{
			return;
		}
		touchPosition += (Vector3)delta;
		model.TouchesMoved(touchPosition);
	}
}
