/*
 * Holds the startup response body: user records, master tables, banners, notifications and login
 * bonus lists, plus client-side settings for scene tabs and loading waits. The constructor sets
 * the three wait fields to millisecond defaults and turns the multi-login bonus page on, so these
 * hold usable values until something assigns them. TargetSceneTabInformation pairs a tab name with
 * a URL, both starting empty.
 */
using System.Collections.Generic;
using api.response.data;


/// <summary>
///  Startup Response Data
/// </summary>
public class ResponseStartupParams : ResponseBodyParams, IMemoryData  
{
	public Users gmd_user { get; set;}
	public List<api.response.data.UserDeck> gmd_user_deck { get; set;}
	public List<api.response.data.UserCharacter> gmd_user_character { get; set;}
	public List<api.response.data.UserCard> gmd_user_card{ get; set;}
	public api.response.data.UserMascotCostume gmd_user_mascot_costume { get; set;}	
	public List<api.response.data.CharacterOrganization> character_organization { get; set;}		
	public List<api.response.data.BannerData> banner_data { get; set;}	
	public List<api.response.data.LeaderSkill> mst_leader_skill { get; set;}											
	public List<api.response.data.MSkill> mst_skill { get; set;}					
	public api.response.data.NewNotification new_notification{ get; set;}
	public List<api.response.data.Item> gmd_user_item { get; set;}
	public List<api.response.data.LoginBonu> login_bonus { get; set;}
	public bool is_tutorial { get; set;}
	public bool is_new_information { get; set;}
	public List<api.response.data.AssetData> asset_data { get; set;}
    public List<api.response.data.MItemData> mst_item { get; set;}			
	public string last_login { get; set;}
	public List<TargetSceneTabInformation> m_targetSceneTabInformations { get; set; }
	public bool m_multiLoginBunusPageActive { get; set; }
	public int m_loadingSceneWaitForAPIMilliseconds{ get; set; }
	public int m_loadingSceneWaitForLoadingMilliseconds{ get; set; }
	public int m_startingSceneWaitMilliseconds{ get; set; }

	/// <summary>
	/// 20 * 1000 gives 20000 ms (20 seconds) for the API wait. Each 10 * 1000 wait is 10000 ms (10
	/// seconds).
	/// </summary>
	public ResponseStartupParams(){ 
		m_multiLoginBunusPageActive = true;
		m_loadingSceneWaitForAPIMilliseconds = 20 * 1000;
		m_loadingSceneWaitForLoadingMilliseconds = 10 * 1000;
		m_startingSceneWaitMilliseconds = 10 * 1000;
	}
}

public class TargetSceneTabInformation : CHTObject
{
	public string m_tabName{ get ; set ; }

	public string m_tabURL{ get ; set ; }

	public TargetSceneTabInformation()
	{
		// Starting with string.Empty means a new instance never exposes a null name or URL before
		// they are set.
		m_tabName = string.Empty;
		m_tabURL = string.Empty;
	}
}
