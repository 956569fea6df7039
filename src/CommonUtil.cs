using UnityEngine;
using System;
using System.Collections.Generic;
using api.response.data.common;
using com.solvedex.harvest;

/// <summary>
/// Small functions shared by screens and APIs.
/// </summary>
public static class CommonUtil
{
	/// <summary>Makes this device's GUID and saves it.</summary>
	public static string CreateAndSaveGuid()
	{
		string guid = Guid.NewGuid().ToString();
		SingletonMonoBehaviour<PersistentDataManager>.Instance.SaveString(guid, SaveKey.Id.GUID.ToString());
		return guid;
	}

	/// <summary>Gives the user the cards and items of a reply; a card or item already held is replaced. Either list may be null.</summary>
	public static void UpdatePresentData(PresentResult result)
	{
		UserData userData = SingletonMonoBehaviour<GameManager>.Instance.userData;
		foreach (CardData card in result.card_data ?? new List<CardData>())
		{
			userData.userCard.RemoveAll(c => c.card_id == card.card_id);
			userData.userCard.Add(card);
		}
		foreach (ItemList item in result.item_list ?? new List<ItemList>())
		{
			userData.userItem.RemoveAll(i => i.item_id == item.item_id);
			userData.userItem.Add(item);
		}
	}

	/// <summary>The first asset of that kind, thing and position in the list; null when there is none or no list.</summary>
	public static api.response.data.AssetData FindAssetData(List<api.response.data.AssetData> list, int type, int id, int position = 0)
	{
		if (list == null)
		{
			return null;
		}
		return list.Find(a => a.type == type && a.id == id && a.position == position);
	}

	/// <summary>
	/// The live2d folder of a character id: 1-9 the playable characters, 10000 and above the
	/// mascot; empty for any other id.
	/// </summary>
	public static string CharacterNumToLive2DPath(int in_charaId)
	{
		string[] names = { "alicia", "akari", "ai", "akira", "aika", "azusa", "athena", "alice", "anya" };
		if (in_charaId >= 10000)
		{
			return "aria";
		}
		return (in_charaId >= 1 && in_charaId <= names.Length) ? names[in_charaId - 1] : string.Empty;
	}

	/// <summary>Hides the tutorial's finger.</summary>
	public static void FingerDisable(GameObject fingerPanel)
	{
		fingerPanel.SetActive(false);
	}

	/// <summary>Shows the tutorial's finger at that place.</summary>
	public static void FingerMove(GameObject fingerPanel, float x, float y)
	{
		fingerPanel.transform.localPosition = new Vector3(x, y, 0f);
		fingerPanel.SetActive(true);
	}
}
