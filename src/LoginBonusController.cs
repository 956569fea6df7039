/*
 * Runs the login bonus panel and then, once the player leaves it or the bonus is skipped, a chain
 * of asynchronous requests that bring local costume and resource files up to date before moving to
 * the Webview or Home state. Init loads the saved costume file list, seeds listDownloadCostume
 * with fixed entries and opens the panel. OnSucceeded, OnSucceeded2 and OnSucceeded3 then merge
 * the costume master, mascot master and resource versions into that list, in that order, each
 * starting the next request. ExecuteSeq walks the list by the shared index sequence, starting one
 * download per entry and re-entering itself from each completion callback. Each finished item
 * writes its version into costumeFileList and saves it, so entries whose saved version is already
 * current are passed over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoginBonusController : BasePanelController {
	/// <summary>
	/// The ver_ fields start at 1 and are overwritten by OnSucceeded3 from the resource response;
	/// the OnDownloadSucceeded handlers save these values, not the list entry's version, as the
	/// stored version.
	/// </summary>
	public int ver_bg = 1;
	public int ver_voice = 1;
	public int ver_se = 1;
	public int ver_characterlist = 1;
	public int ver_characterappear = 1;

	/// <summary>
	/// Prefixed to the configured LimitDomain value to build every zip URL in ExecuteSeq.
	/// </summary>
	private const string		PROTOCOL = "http://";
	/// <summary>
	/// Fixed length of LoginBonusDataList.loginBonus and of the bonus item loop in Init;
	/// OnClickLoginButton also pages through at most this many bonus pages.
	/// </summary>
	public const int LOGIN_BONUS_NUM = 3;
	/// <summary>
	/// Negative ids never stand for characters in listDownloadCostume; each marks one non-costume
	/// resource that ExecuteSeq handles in its own branch, and OnSucceeded3 finds those entries by
	/// this value.
	/// </summary>
	public const int CHARACTERID_FIRSTCONTACT = -1000;
	public const int CHARACTERID_BG = -1001;
	public const int CHARACTERID_ICON = -1002;
	public const int CHARACTERID_VOICE = -1003;
	public const int CHARACTERID_CHARACTERLIST = -1004;
	public const int CHARACTERID_SE = -1005;
	public const int CHARACTERID_CHARACTERAPPEAR = -2000;

	/// <summary>
	/// Work queue consumed in order by ExecuteSeq; built by CreateDownloadFileList and extended by
	/// OnSucceeded with costumes from the server that it lacks.
	/// </summary>
	List<DownloadCostume> listDownloadCostume;
	LoginBonusPanel panel;
	LoginBonusDataList data;
	bool initFlg = false;
	CostumeFileList costumeFileList;
	/// <summary>
	/// Index into listDownloadCostume of the entry being processed; advanced by every completion
	/// callback except OnExecuteSeqSucceeded, which re-runs the same index.
	/// </summary>
	int sequence=0;
	string stringSeq = string.Empty;
	string stringCostume = string.Empty;
	/// <summary>
	/// Set once the panel has nothing more to show; stops OnClickLoginButton from starting the
	/// download chain a second time.
	/// </summary>
	bool m_isFinishLoginBonusPanel;

	/// <summary>初期化</summary>
	private void Init() {
		com.solvedex.harvest.Log.Info("LoginBonusController Init", com.solvedex.harvest.Log.ERichTextColor.normal);
		m_isFinishLoginBonusPanel = false;
		panel = GameObjectUtil.GetComp<LoginBonusPanel>(gameObject);
		// The costume file list and download list must exist before any API callback, because
		// OnSucceeded and ExecuteSeq read both.
		AcquireCostumeFile();
		CreateDownloadFileList();
		data = LoginBonusAdaptar.Execute();

		// When the bonus data is incomplete, the screen is blacked out and the costume master
		// request starts at once, the same call OnClickLoginButton makes after the last page.
		bool isSkipLoginBonus = IsSkipLoginBonus();
		if (isSkipLoginBonus) {
			GameObject.Find("SpriteBlack").GetComponent<UISprite>().alpha = 1f;
			CostumeMasterGetApiController api = new CostumeMasterGetApiController();
			api.Send(OnSucceeded,OnError,1);
		}
		// initFlg keeps the rest from running twice; on a later open only the lines above repeat,
		// so a skip then starts the request chain again without re-initialising the panel.
		if(initFlg) {
			return;
		}
		initFlg = true;

		// For a skip, data is replaced by an empty list with day 1 and item ids and counts set to
		// zero so the panel has something to draw, and the finish flag stops the button from
		// sending the request again.
		if (isSkipLoginBonus) {
			data = GetEmptyData();
			data.loginBonus[0].currentDay = 1;
			for(int i=0;i<LOGIN_BONUS_NUM;i++) {
				data.loginBonus[0].bonusItem[i].count = 0;
				data.loginBonus[0].bonusItem[i].id = 0;
			}
			m_isFinishLoginBonusPanel = true;
		}
		panel.Init(this);
	}


	/// <summary>
	/// Merges the costume master response into listDownloadCostume. For each entry, a row with the
	/// same character and costume id sets its cloth id and version and ends the search; a row with
	/// the same character and cloth id only raises a lower version. Versions of zero or less become
	/// 1. Example: an entry for character 3, cloth 1, version 1 meeting a row for character 3,
	/// cloth 1, version 4 with another costume id ends at version 4 and keeps scanning.
	/// </summary>
	public void OnSucceeded() {
		com.solvedex.harvest.Log.Info("LoginBonusController OnSucceeded", com.solvedex.harvest.Log.ERichTextColor.normal);
		ResponseCostumeMasterGetParams response = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseCostumeMasterGetParams>();
		for(int i=0;i<listDownloadCostume.Count;i++) {
			// 同じ衣装IDを探す
			for(int j=0;j<response.costume_data.Count;j++) {
				if(listDownloadCostume[i].character_id == response.costume_data[j].character_id && listDownloadCostume[i].costume_id == response.costume_data[j].costume_id) {
					listDownloadCostume[i].cloth_id = response.costume_data[j].clothes_id;
					listDownloadCostume[i].version = response.costume_data[j].version;
					if(listDownloadCostume[i].version <= 0) {
						listDownloadCostume[i].version = 1;
					}
					break;
				} else if(listDownloadCostume[i].character_id == response.costume_data[j].character_id && listDownloadCostume[i].cloth_id == response.costume_data[j].clothes_id && listDownloadCostume[i].version < response.costume_data[j].version ) {
					listDownloadCostume[i].version = response.costume_data[j].version;
					if(listDownloadCostume[i].version <= 0) {
						listDownloadCostume[i].version = 1;
					}
				}
			}
		}
		// Second pass appends every response row that no entry matches on character plus costume
		// id or character plus cloth id, with its version raised to at least 1, so new costumes
		// get queued.
		for(int i=0;i<response.costume_data.Count;i++) {
			// 同じ衣装IDを探す
			bool flg = false;
			for(int j=0;j<listDownloadCostume.Count;j++) {
				if(listDownloadCostume[j].character_id == response.costume_data[i].character_id && listDownloadCostume[j].costume_id == response.costume_data[i].costume_id) {
					flg = true;
					break;
				} else if(listDownloadCostume[j].character_id == response.costume_data[i].character_id && listDownloadCostume[j].cloth_id == response.costume_data[i].clothes_id) {
					flg = true;
					break;
				}
			}
			if(flg == false) {
				DownloadCostume dl = new DownloadCostume();
				dl.character_id = response.costume_data[i].character_id;
				dl.costume_id = response.costume_data[i].costume_id;
				dl.cloth_id = response.costume_data[i].clothes_id;
				dl.version = response.costume_data[i].version;
				if(dl.version < 1) {
					dl.version = 1;
				}
				listDownloadCostume.Add(dl);
			}
		}
		// The mascot master request (argument 2) starts only after this merge; its handler reads a
		// separate response type.
		CostumeMasterGetApiController api = new CostumeMasterGetApiController();
		api.Send(OnSucceeded2,OnError2,2);
	}

	/// <summary>
	/// Same update loop as the first pass of OnSucceeded, but on the mascot fields; it appends
	/// nothing, so mascot rows with no matching entry are not queued.
	/// </summary>
	public void OnSucceeded2() {
		com.solvedex.harvest.Log.Info("LoginBonusController OnSucceeded2", com.solvedex.harvest.Log.ERichTextColor.normal);
		ResponseCostumeMasterMascotGetParams response = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseCostumeMasterMascotGetParams>();
		for(int i=0;i<listDownloadCostume.Count;i++) {
			// 同じ衣装IDを探す
			for(int j=0;j<response.costume_data.Count;j++) {
				if(listDownloadCostume[i].character_id == response.costume_data[j].mascot_character_id && listDownloadCostume[i].costume_id == response.costume_data[j].mascot_costume_id) {
					listDownloadCostume[i].cloth_id = response.costume_data[j].mascot_clothes_id;
					listDownloadCostume[i].version = response.costume_data[j].version;
					if(listDownloadCostume[i].version <= 0) {
						listDownloadCostume[i].version = 1;
					}
					break;
				} else if(listDownloadCostume[i].character_id == response.costume_data[j].mascot_character_id && listDownloadCostume[i].cloth_id == response.costume_data[j].mascot_clothes_id && listDownloadCostume[i].version < response.costume_data[j].version ) {
					listDownloadCostume[i].version = response.costume_data[j].version;
					if(listDownloadCostume[i].version <= 0) {
						listDownloadCostume[i].version = 1;
					}
				}
			}
		}

		// The resource version request follows; its success handler is the only way from here into
		// ExecuteSeq.
		GetResourceApiController api = new GetResourceApiController ();
		api.SetCallbackSucceeded (OnSucceeded3);
		api.SetCallbackFailed (OnError3);
		api.Send ();
	}
	/// <summary>
	/// Maps each resource name to its ver_ field and reserved negative id, then copies the version
	/// into the first list entry with that id. Names outside the switch leave chId at 0 and change
	/// nothing; a null response or list skips the loop, but ExecuteSeq still runs. Example: "bg" at
	/// version 0 is raised to 1, stored in ver_bg and written to the CHARACTERID_BG entry.
	/// </summary>
	public void OnSucceeded3() {
		com.solvedex.harvest.Log.Info("LoginBonusController OnSucceeded3", com.solvedex.harvest.Log.ERichTextColor.normal);
		ResponseGetResourceParams response = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<ResponseGetResourceParams>();
		if (response != null && response.resource_datas != null) {
			for (int i = 0; i < response.resource_datas.Count; i++) {
				com.solvedex.harvest.Log.Info ("recv.resource_datas " + i + " " + response.resource_datas [i].resource_name + "," + response.resource_datas [i].resource_version, com.solvedex.harvest.Log.ERichTextColor.normal);
				int ver = response.resource_datas [i].resource_version;
				if (ver < 1) {
					ver = 1;
				}
				int chId = 0;
				switch (response.resource_datas [i].resource_name) {
				case "story_cv":
					ver_voice = ver;
					chId = CHARACTERID_VOICE;
					break;
				case "story_se":
					ver_se = ver;
					chId = CHARACTERID_SE;
					break;
				case "bg":
					ver_bg = ver;
					chId = CHARACTERID_BG;
					break;
				case "characterlist":
					ver_characterlist = ver;
					chId = CHARACTERID_CHARACTERLIST;
					break;
				case "character_appear":
					ver_characterappear = ver;
					chId = CHARACTERID_CHARACTERAPPEAR;
					break;
				}
				if (chId < 0) {
					for (int j = 0; j < listDownloadCostume.Count; j++) {
						if (listDownloadCostume [j].character_id == chId) {
							listDownloadCostume [j].version = ver;
							break;
						}
					}
				}
			}
		}
		ExecuteSeq ();
	}
	/// <summary>
	/// A failed costume master request abandons the downloads without saving costumeFileList and
	/// goes to Webview when there is new information, otherwise Home.
	/// </summary>
	public void OnError() {
		com.solvedex.harvest.Log.Info("LoginBonusController OnError", com.solvedex.harvest.Log.ERichTextColor.normal);
		if( SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData.isNewInformation ) {
			SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Webview );
		} else {
			SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Home );
		}
	}
	/// <summary>
	/// Same handling as OnError, for the mascot master request.
	/// </summary>
	public void OnError2() {
		com.solvedex.harvest.Log.Info("LoginBonusController OnError2", com.solvedex.harvest.Log.ERichTextColor.normal);
		if( SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData.isNewInformation ) {
			SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Webview );
		} else {
			SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Home );
		}
	}
	/// <summary>
	/// Same handling as OnError, for the resource version request.
	/// </summary>
	public void OnError3() {
		com.solvedex.harvest.Log.Info("LoginBonusController OnError3", com.solvedex.harvest.Log.ERichTextColor.normal);
		if( SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData.isNewInformation ) {
			SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Webview );
		} else {
			SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Home );
		}
	}

	/// <summary>
	/// Init has to come first, since it assigns the panel and data that SetPanelData uses.
	/// </summary>
	protected override void BeforeOpen() {
		Init();
		panel.SetPanelData();
	}
	protected override void AfterClose() {
	}
	/// <summary>
	/// Never returns null: missing data is replaced through GetEmptyData, which also stores it in
	/// the field.
	/// </summary>
	public LoginBonusDataList GetData() {
		if(data == null) {
			com.solvedex.harvest.Log.Error("ログインボーナス情報が存在しないため、ダミーデータを作成します。");
			data = GetEmptyData();
		}
		return data;
	}

	/// <summary>
	/// Overwrites the data field as well as returning the new object, so any caller discards the
	/// current bonus data.
	/// </summary>
	public LoginBonusDataList GetEmptyData() {
		data = new LoginBonusDataList();
		data.InitializeThisAndChildren();
		return data;
	}

	/// <summary>
	/// Handles listDownloadCostume[sequence] and returns; the next step runs from the callback of
	/// whatever it started, or by direct recursion when the entry needs nothing. Past the end it
	/// closes the loading gauge, saves costumeFileList and changes state, which ends the chain.
	/// </summary>
	public void ExecuteSeq() {
		com.solvedex.harvest.Log.Info("ExecuteSeq "+sequence, com.solvedex.harvest.Log.ERichTextColor.normal);
		if(sequence < 0) {
			sequence = 0;
		}
		if (sequence >= listDownloadCostume.Count) {
			SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.CloseNowLoadingGauge();
			// 全部DLが終わった
			SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<CostumeFileList> (costumeFileList, SaveKey.Id.CostumeFileList.ToString ());
			if(SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData.isNewInformation) {
				SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Webview );
			} else {
				SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.state.ChangeState( GameState.State.Home );
			}
			return;
		}
		int CLOTHID = listDownloadCostume[sequence].cloth_id;
		int CHARAID = listDownloadCostume[sequence].character_id;
		int VERSION = listDownloadCostume[sequence].version;
		// The first-contact and icon entries always go to AssetBundleManager with fixed paths and
		// version 1, without checking a saved version; abDownloadFinished advances after a short
		// delay.
		if (CHARAID == CHARACTERID_FIRSTCONTACT) {
			List<AssetBundleData> request = new List<AssetBundleData>();
			AssetBundleData abData = new AssetBundleData();
			abData.url = "texture/firstcontact/firstcontact";
			abData.version = 1;
			request.Add(abData);
			SingletonMonoBehaviour<AssetBundleManager>.Instance.DownloadOnly(request, abDownloadFinished);
		} else if(CHARAID == CHARACTERID_BG && CostumeFileListController.GetVersion(costumeFileList, CHARAID, CLOTHID) < VERSION) {
			string domain = PROTOCOL + SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.LimitDomain.ToString().Trim());
			string url = domain + "/bg/bg_" + VERSION + ".zip";
			GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().GetContentsStartOnRetry(Application.persistentDataPath + "/bg.zip", url, new DownLoadUtil.onSucceeded(OnDownloadSucceeded), new DownLoadUtil.onFailed(OnDownloadFailed));
			// The gauge shows entries passed over the total; for example index 5 of 16 shows
			// 0.3125.
			SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.SetValueNowLoadingGauge((float)sequence / (float)listDownloadCostume.Count);
		} else if(CHARAID == CHARACTERID_ICON) {
			List<AssetBundleData> request = new List<AssetBundleData>();
			AssetBundleData abData = new AssetBundleData();
			abData.url = "atlas/costume/costume_atlas_1";
			abData.version = 1;
			request.Add(abData);
			SingletonMonoBehaviour<AssetBundleManager>.Instance.DownloadOnly(request, abDownloadFinished);
		} else if(CHARAID == CHARACTERID_VOICE && CostumeFileListController.GetVersion(costumeFileList, CHARAID, CLOTHID) < VERSION) {
			string domain = PROTOCOL + SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.LimitDomain.ToString().Trim());
			string url = domain + "/story_cv/story_cv_" + VERSION + ".zip";
			GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().GetContentsStartOnRetry(Application.persistentDataPath + "/story_cv.zip", url, new DownLoadUtil.onSucceeded(OnDownloadSucceededVoice), new DownLoadUtil.onFailed(OnDownloadFailed));
			SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.SetValueNowLoadingGauge((float)sequence / (float)listDownloadCostume.Count);
		} else if(CHARAID == CHARACTERID_CHARACTERLIST && CostumeFileListController.GetVersion(costumeFileList, CHARAID, CLOTHID) < VERSION) {
			string domain = PROTOCOL + SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.LimitDomain.ToString().Trim());
			string url = domain + "/characterlist/characterlist_" + VERSION + ".zip";
			GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().GetContentsStartOnRetry(Application.persistentDataPath + "/characterlist.zip", url, new DownLoadUtil.onSucceeded(OnDownloadSucceededCharacterlist), new DownLoadUtil.onFailed(OnDownloadFailed));
			SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.SetValueNowLoadingGauge((float)sequence / (float)listDownloadCostume.Count);
		} else if(CHARAID == CHARACTERID_SE && CostumeFileListController.GetVersion(costumeFileList, CHARAID, CLOTHID) < VERSION) {
			string domain = PROTOCOL + SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.LimitDomain.ToString().Trim());
			string url = domain + "/story_sound/story_sound_" + VERSION + ".zip";
			GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().GetContentsStartOnRetry(Application.persistentDataPath + "/story_sound.zip", url, new DownLoadUtil.onSucceeded(OnDownloadSucceededSe), new DownLoadUtil.onFailed(OnDownloadFailed));
			SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.SetValueNowLoadingGauge((float)sequence / (float)listDownloadCostume.Count);
		} else if(CHARAID == CHARACTERID_CHARACTERAPPEAR && CostumeFileListController.GetVersion(costumeFileList, CHARAID, CLOTHID) < VERSION) {
			string domain = PROTOCOL + SingletonMonoBehaviour<ConfigManager>.Instance.Value(ConfigManager.Tag.LimitDomain.ToString().Trim());
			string url = string.Empty;
			// Version 1 uses the unnumbered file name and higher versions append the number, so
			// version 3 gives character_appear_3.zip.
			if(VERSION <= 1) {
				url = domain + "/character_appear/character_appear.zip";
			} else {
				url = domain + "/character_appear/character_appear_" + VERSION + ".zip";
			}
			GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().GetContentsStartOnRetry(Application.persistentDataPath + "/character_appear.zip", url, new DownLoadUtil.onSucceeded(OnDownloadSucceededCharacterAppear), new DownLoadUtil.onFailed(OnDownloadFailed));
			SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.SetValueNowLoadingGauge((float)sequence / (float)listDownloadCostume.Count);
		} else if(CostumeFileListController.GetVersion(costumeFileList, CHARAID, CLOTHID) < VERSION && CLOTHID > 0) {
			SendCostumeChangeToApiGetURL data = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<SendCostumeChangeToApiGetURL>();
			data.character_id = CHARAID;
			data.clothes_id = CLOTHID;
			data.version = VERSION;
			if(CHARAID >= 10000 && CHARAID < 20000) {
				data.costume_type = 2;
			} else {
				data.costume_type = 1;
			}
			GetCostumeURLController api = new GetCostumeURLController ();
			api.SetCallbackSucceeded (OnExecuteSeqSucceeded);
			api.SetCallbackFailed (OnExecuteSeqFailed);
			api.Send ();
			// Opens the tips dialog with gauge only if one is not already shown, so consecutive
			// costume downloads reuse it.
			if(GameObject.Find("DialogTips") == null) {
				SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogTipsWithGauge(DialogTips.Tag.DLContent, null);
			}
			SingletonMonoBehaviour<SystemManager>.Instance.NowLoading.SetValueNowLoadingGauge((float)sequence / (float)listDownloadCostume.Count);
		} else {
			// 既に存在する
			sequence++;
			ExecuteSeq();
		}
	}

	/// <summary>
	/// In multi-page mode shows the next enabled bonus page; otherwise, or after the last page,
	/// marks the panel finished and starts the costume master request that leads to ExecuteSeq.
	/// </summary>
	public void OnClickLoginButton() {
		com.solvedex.harvest.Log.Error("ClickLoginBonusNext.");
		if(m_isFinishLoginBonusPanel){
			com.solvedex.harvest.Log.Error("OnClickLoginButton() Panel Is Finished.");
			return;
		}

		bool isMultiLoginBunusPageActive = false;
		// With no stored value the flag stays false and all remaining pages are treated as
		// skipped.
		if( SingletonMonoBehaviour<CHTInstanceManager>.Instance.IsValueExist( SaveKey.Id.MultiLoginBunusPageActive ) ){
			com.solvedex.harvest.Log.Error("Multi Login Bonus Page Active Is Exist.");
			isMultiLoginBunusPageActive = SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CHTWrapper<bool>>( SaveKey.Id.MultiLoginBunusPageActive ).value;
		}

		SingletonMonoBehaviour<GameSEManager>.Instance.Play( "TAP_POSITIVE" );
		if( isMultiLoginBunusPageActive ){
			// Steps the sort index forward one at a time, at most LOGIN_BONUS_NUM times; the first
			// index below LOGIN_BONUS_NUM whose bonus is enabled is drawn behind the black sprite
			// and the method returns. Example: from sort 0 with only page 2 enabled it moves to 1,
			// passes it, then shows 2.
			for (int i=0;i<LOGIN_BONUS_NUM;i++) {
				panel.SetSort( panel.GetSort() + 1 );
				if(panel.GetSort() >= LOGIN_BONUS_NUM) {
					break;
				} else if(panel.GetSort() >= 0 && panel.GetSort() < LOGIN_BONUS_NUM ) {
					if(data.loginBonus[panel.GetSort()].enable) {
						panel.SetSpriteBlackAlpha(1.0f);
						panel.SetPanelData();
						panel.SetSpriteBlackAlpha(0.0f);
						return;
					}
				}
			}
		}else{
			com.solvedex.harvest.Log.Error("All Login Bonus Skip.");
		}
		m_isFinishLoginBonusPanel = true;	// 添付ファイルダウンロード以外でのノーマルルートだとここを通る
		CostumeMasterGetApiController api = new CostumeMasterGetApiController();
		api.Send(OnSucceeded,OnError,1);
	}

	/// <summary>ログインボーナスの受け取り自体をスキップするか</summary>
	/// <returns>The skip login bonus.</returns>
	public bool IsSkipLoginBonus() {

		// Returns false only when data, its loginBonus array, the first entry's bonusItem array
		// and its first item all pass IsExist and both arrays are non-empty; any gap means the
		// bonus is skipped.
		bool isSkip = true;
		if (IsExist<LoginBonusDataList>(data)
			&& IsExist<LoginBonusData[]>(data.loginBonus)
			&& 0 < data.loginBonus.Length
			&& IsExist<BonusItem[]>(data.loginBonus[0].bonusItem)
			&& 0 < data.loginBonus[0].bonusItem.Length
			&& IsExist<BonusItem>(data.loginBonus[0].bonusItem[0])) {
			// ボーナス情報が揃っている場合のみ受け取る
			isSkip = false;
		}

		 return isSkip;
	}

	/// <summary>
	/// Completion callback for both asset bundle branches; the coroutine is started by name.
	/// </summary>
	public void abDownloadFinished()
	{
		StartCoroutine("waitExecuteSeq");
	}

	private IEnumerator waitExecuteSeq(){
		// Waits 0.2 seconds before advancing to the next entry.
		yield return new WaitForSeconds( 0.2f );
		sequence++;
		ExecuteSeq();
	}

	/// <summary>
	/// Records the costume's version for its character and cloth and saves at once, so an
	/// interrupted run resumes past it. sequence is not advanced: ExecuteSeq re-checks this entry,
	/// finds it current and skips it.
	/// </summary>
	public void OnExecuteSeqSucceeded() {
		int chid = listDownloadCostume[sequence].character_id;
		int CLOTHID = listDownloadCostume[sequence].cloth_id;
		int VERSION = listDownloadCostume[sequence].version;
		CostumeFileListController.SetVersion(costumeFileList, chid, CLOTHID, VERSION);
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<CostumeFileList> (costumeFileList, SaveKey.Id.CostumeFileList.ToString ());
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().SetNoBackupFlag(Application.persistentDataPath + "/live2d");
		ExecuteSeq();
	}
	/// <summary>
	/// A failed costume URL request skips the entry without saving its version, so a later run
	/// tries it again.
	/// </summary>
	public void OnExecuteSeqFailed() {
		sequence++;
		ExecuteSeq();
	}

	/// <summary>
	/// Unzips bg.zip into persistentDataPath, deletes the zip, saves ver_bg under CHARACTERID_BG
	/// with cloth 0, then marks the extracted folder as not backed up before advancing. The four
	/// handlers below do the same for their own zip and id.
	/// </summary>
	public void OnDownloadSucceeded() {
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().UnZip(Application.persistentDataPath + "/bg.zip",Application.persistentDataPath+"/");
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().DeleteFile(Application.persistentDataPath + "/bg.zip");
		CostumeFileListController.SetVersion(costumeFileList, CHARACTERID_BG, 0, ver_bg);
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<CostumeFileList> (costumeFileList, SaveKey.Id.CostumeFileList.ToString ());
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().SetNoBackupFlag(Application.persistentDataPath + "/bg");
		sequence++;
		ExecuteSeq();
	}
	public void OnDownloadSucceededSe() {
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().UnZip(Application.persistentDataPath + "/story_sound.zip",Application.persistentDataPath+"/");
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().DeleteFile(Application.persistentDataPath + "/story_sound.zip");
		CostumeFileListController.SetVersion(costumeFileList, CHARACTERID_SE, 0, ver_se);
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<CostumeFileList> (costumeFileList, SaveKey.Id.CostumeFileList.ToString ());
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().SetNoBackupFlag(Application.persistentDataPath + "/story_sound");
		sequence++;
		ExecuteSeq();
	}
	public void OnDownloadSucceededVoice() {
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().UnZip(Application.persistentDataPath + "/story_cv.zip",Application.persistentDataPath+"/");
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().DeleteFile(Application.persistentDataPath + "/story_cv.zip");
		CostumeFileListController.SetVersion(costumeFileList, CHARACTERID_VOICE, 0, ver_voice);
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<CostumeFileList> (costumeFileList, SaveKey.Id.CostumeFileList.ToString ());
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().SetNoBackupFlag(Application.persistentDataPath + "/story_cv");
		sequence++;
		ExecuteSeq();
	}
	public void OnDownloadSucceededCharacterlist() {
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().UnZip(Application.persistentDataPath + "/characterlist.zip",Application.persistentDataPath+"/");
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().DeleteFile(Application.persistentDataPath + "/characterlist.zip");
		CostumeFileListController.SetVersion(costumeFileList, CHARACTERID_CHARACTERLIST, 0, ver_characterlist);
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<CostumeFileList> (costumeFileList, SaveKey.Id.CostumeFileList.ToString ());
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().SetNoBackupFlag(Application.persistentDataPath + "/characterlist");
		sequence++;
		ExecuteSeq();
	}
	public void OnDownloadSucceededCharacterAppear() {
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().UnZip(Application.persistentDataPath + "/character_appear.zip",Application.persistentDataPath+"/");
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().DeleteFile(Application.persistentDataPath + "/character_appear.zip");
		CostumeFileListController.SetVersion(costumeFileList, CHARACTERID_CHARACTERAPPEAR, 0, ver_characterappear);
		SingletonMonoBehaviour<PersistentDataManager>.Instance.Save<CostumeFileList> (costumeFileList, SaveKey.Id.CostumeFileList.ToString ());
		GameObject.Find("DownLoadUtil").GetComponent<DownLoadUtil>().SetNoBackupFlag(Application.persistentDataPath + "/character_appear");
		sequence++;
		ExecuteSeq();
	}

	/// <summary>
	/// Any zip download failure ends the chain: the input blocker is hidden, tips are closed and an
	/// error dialog returns to the title.
	/// </summary>
	public void OnDownloadFailed() {
		GameObject inputBlockSheet = GameObject.Find("InputBlockSheet");
		if(inputBlockSheet != null) inputBlockSheet.SetActive(false);
		SingletonMonoBehaviour<SystemManager>.Instance.Dialog.CloseDialogTips();
		string str = StringUtil.ConvertNewLine("ファイルのダウンロードに失敗しました$タイトルに戻ります");
		NetworkErrorHandler.Error(str, ErrorHandler.MoveStart);
	}

	/// <summary>
	/// Guarantees a non-null list and costume_file collection, so the version lookups in ExecuteSeq
	/// never start from null; always returns true.
	/// </summary>
	public bool AcquireCostumeFile() {
		costumeFileList = SingletonMonoBehaviour<PersistentDataManager>.Instance.Load<CostumeFileList>(SaveKey.Id.CostumeFileList.ToString());
		if(costumeFileList == null) {
			costumeFileList = new CostumeFileList();
		}
		if(costumeFileList.costume_file == null) {
			costumeFileList.costume_file = new List<CostumeFile>();
		}
		return true;
	}

	/// <summary>
	/// Seeds the queue in download order: characters 1 to 9 with cloth 1 at version 1, then one
	/// entry with cloth 0 for each of the seven reserved negative ids, 16 entries before
	/// OnSucceeded adds more.
	/// </summary>
	public bool CreateDownloadFileList() {
		UserData userData = SingletonMonoBehaviour<com.solvedex.harvest.GameManager>.Instance.userData;
		ErrorHandler.Assert(Validator.NotNull, userData, ErrorHandler.MoveStart, "データの取得に失敗しました。");
		listDownloadCostume = new List<DownloadCostume>();
		listDownloadCostume.Clear();
		for(int i=0;i<9;i++) {
			DownloadCostume dlapi = new DownloadCostume();
			dlapi.character_id = i+1;
			dlapi.costume_id = 0;
			dlapi.cloth_id = 1;
			dlapi.version = 1;
			listDownloadCostume.Add(dlapi);
		}
		DownloadCostume dlapi_firstcontact = new DownloadCostume();
		dlapi_firstcontact.character_id = CHARACTERID_FIRSTCONTACT;
		dlapi_firstcontact.costume_id = 0;
		dlapi_firstcontact.cloth_id = 0;
		dlapi_firstcontact.version = 1;
		listDownloadCostume.Add(dlapi_firstcontact);
		DownloadCostume dlapi_bg = new DownloadCostume();
		dlapi_bg.character_id = CHARACTERID_BG;
		dlapi_bg.costume_id = 0;
		dlapi_bg.cloth_id = 0;
		dlapi_bg.version = 1;
		listDownloadCostume.Add(dlapi_bg);
		DownloadCostume dlapi_ico = new DownloadCostume();
		dlapi_ico.character_id = CHARACTERID_ICON;
		dlapi_ico.costume_id = 0;
		dlapi_ico.cloth_id = 0;
		dlapi_ico.version = 1;
		listDownloadCostume.Add(dlapi_ico);

		DownloadCostume dlapi_voice = new DownloadCostume();
		dlapi_voice.character_id = CHARACTERID_VOICE;
		dlapi_voice.costume_id = 0;
		dlapi_voice.cloth_id = 0;
		dlapi_voice.version = 1;
		listDownloadCostume.Add(dlapi_voice);

		DownloadCostume dlapi_characterlist = new DownloadCostume();
		dlapi_characterlist.character_id = CHARACTERID_CHARACTERLIST;
		dlapi_characterlist.costume_id = 0;
		dlapi_characterlist.cloth_id = 0;
		dlapi_characterlist.version = 1;
		listDownloadCostume.Add(dlapi_characterlist);

		DownloadCostume dlapi_se = new DownloadCostume();
		dlapi_se.character_id = CHARACTERID_SE;
		dlapi_se.costume_id = 0;
		dlapi_se.cloth_id = 0;
		dlapi_se.version = 1;
		listDownloadCostume.Add(dlapi_se);

		DownloadCostume dlapi_characterappear = new DownloadCostume();
		dlapi_characterappear.character_id = CHARACTERID_CHARACTERAPPEAR;
		dlapi_characterappear.costume_id = 0;
		dlapi_characterappear.cloth_id = 0;
		dlapi_characterappear.version = 1;
		listDownloadCostume.Add(dlapi_characterappear);
		return true;
	}
}
