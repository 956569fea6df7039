using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The panel after the result: the user's level and stamina cap, and the levels of the played
/// characters, from the stage end in StageResultParams.
/// </summary>
public class StageResultLevelUpController : BasePanelController
{
	protected override void OpenPanel()
	{
		StageEnd stageEnd = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageResultParams>().apiResponseData;
		ResultUserData user = stageEnd.user_data;
		GameObjectUtil.GetChild(gameObject, "LevelUp").SetActive(user.level_up != 0);
		SetLabel("LevelLabel", "Lv" + user.level);
		SetLabel("EnergyLabel", "スタミナ上限 " + user.max_energy + (user.additional_energy > 0 ? " (+" + user.additional_energy + ")" : ""));
		List<string> lines = new List<string>();
		foreach (ResultCharacterData character in stageEnd.character_data)
		{
			lines.Add(character.character_name + " Lv" + character.character_level + "→" + character.after_level);
		}
		SetLabel("CharacterLabel", string.Join("\n", lines));
	}

	private void SetLabel(string path, string text)
	{
		GameObjectUtil.GetComp<UILabel>(GameObjectUtil.GetChild(gameObject, path)).text = text;
	}
}
