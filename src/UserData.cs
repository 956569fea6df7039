using System.Collections.Generic;
using api.response.data;

/// <summary>
/// The user's data from the server, saved under SaveKey.Id.UserData.
/// </summary>
public class UserData : IPersistentData
{
	public Users user;

	public List<UserCard> userCard = new List<UserCard>();

	public List<UserCharacter> userCharacter = new List<UserCharacter>();

	public List<UserDeck> userDeck = new List<UserDeck>();

	public List<CharacterOrganization> characterOrganization = new List<CharacterOrganization>();

	public List<Item> userItem = new List<Item>();

	public List<AssetData> assetData = new List<AssetData>();

	public NewNotification newNotification;

	public bool isNewInformation;

	public UserData()
	{
	}

	/// <summary>The user as the startup reply gives it.</summary>
	public UserData(ResponseStartupParams res)
	{
		user = res.gmd_user;
		userCard = res.gmd_user_card ?? userCard;
		userCharacter = res.gmd_user_character ?? userCharacter;
		userDeck = res.gmd_user_deck ?? userDeck;
		characterOrganization = res.character_organization ?? characterOrganization;
		userItem = res.gmd_user_item ?? userItem;
		assetData = res.asset_data ?? assetData;
		newNotification = res.new_notification;
		isNewInformation = res.is_new_information;
	}

	public void ReplaceNewNotification(NewNotification notification)
	{
		newNotification = notification;
	}

	/// <summary>Replaces the character's organization of that number, or adds it.</summary>
	public void ReplaceCharacterOrganization(CharacterOrganization organization)
	{
		int i = characterOrganization.FindIndex(o => o.character_id == organization.character_id && o.organization_no == organization.organization_no);
		if (i < 0)
		{
			characterOrganization.Add(organization);
		}
		else
		{
			characterOrganization[i] = organization;
		}
	}

	/// <summary>Sets the lock of the held card with that id.</summary>
	public void SetCardLock(int cardId, bool locked)
	{
		UserCard card = userCard.Find(c => c.card_id == cardId);
		if (card != null)
		{
			card.lock_flg = locked ? 1 : 0;
		}
	}

	/// <summary>The stored asset of that kind, thing and position; null when there is none.</summary>
	public AssetData FindAssetData(int type, int id, int position = 0)
	{
		return CommonUtil.FindAssetData(assetData, type, id, position);
	}

	/// <summary>Puts the asset in place of the stored one of the same kind, thing and position, or adds it; null is ignored.</summary>
	public void ReplaceAssetData(AssetData asset)
	{
		if (asset == null)
		{
			return;
		}
		assetData.RemoveAll(a => a.type == asset.type && a.id == asset.id && a.position == asset.position);
		assetData.Add(asset);
	}
}
