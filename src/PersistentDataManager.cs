/*
 * Stores and reads typed values through ES2 under string keys, after a one-time Init that builds
 * the lists of keys protected from bulk deletion. Every save, load and delete first checks the key
 * against the names of SaveKey.Id; an unknown key is logged but the operation still goes ahead.
 * Loads return a caller-supplied fallback when the key is absent or ES2 throws, and failures
 * notify SceneManager.ErrorOccurred instead of throwing. The two bulk deletes walk every enum
 * value and remove those not in their protected list, so Init must run first.
 */
using System;
using System.Collections.Generic;
using com.solvedex.harvest;

public class PersistentDataManager : SingletonMonoBehaviour<PersistentDataManager>, IBaseManager
{
	/// <summary>
	/// Keys that DeleteAllWithException keeps; stays null until Init runs.
	/// </summary>
	private List<SaveKey.Id> listNotDelete;

	/// <summary>
	/// Keys that DeleteAllAtDataTransfer keeps; Init puts only GUID here.
	/// </summary>
	private List<SaveKey.Id> listNotDeleteAtDataTransfer;

	private bool inited;

	public void Init()
	{
		// A repeated call returns early, so the lists built by the first call are kept.
		if (inited)
		{
			Log.Info(string.Format("初期化済みのため{0}の初期化処理をスキップします", typeof(PersistentDataManager)));
			return;
		}
		Log.Info("Start Init PersistentDataManager");
		listNotDelete = new List<SaveKey.Id>
		{
			SaveKey.Id.GUID,
			SaveKey.Id.MusicStart,
			SaveKey.Id.StageResult,
			SaveKey.Id.OptionMenuData,
			SaveKey.Id.CostumeFileList,
			SaveKey.Id.PurchaseReceipt,
			SaveKey.Id.DebugInfo,
			SaveKey.Id.NCMBData,
			SaveKey.Id.FirstContactData,
			SaveKey.Id.ScenarioFileList,
			SaveKey.Id.ScenarioOption
		};
		listNotDeleteAtDataTransfer = new List<SaveKey.Id>
		{
			SaveKey.Id.GUID
		};
		inited = true;
		Log.Info("End Init PersistentDataManager");
	}

	public void Save<T>(T param, string id) where T : IPersistentData
	{
		SaveBasic(param, id);
	}

	public T Load<T>(string id) where T : IPersistentData, new()
	{
		// For a reference T, default(T) is null and a fresh new T() becomes the fallback; for a
		// value T the default is non-null and is used as is.
		T defaultValue = default(T);
		T basicValue = (defaultValue != null) ? defaultValue : new T();
		return LoadBasic(basicValue, id);
	}

	private void SaveBasic<T>(T in_param, string in_id)
	{
		SaveBasicProcess(in_param, in_id);
	}

	private void SaveBasicProcess<T>(T in_param, string in_id)
	{
		// DefKey only logs, so data under an unregistered key is still written.
		if (!DefKey(in_id))
		{
			Log.Warn("SaveKey.Idとして登録されていないKeyが使用されています");
		}
		SaveBasicProcessForce(in_param, in_id);
	}

	private void SaveBasicProcessForce<T>(T in_param, string in_id)
	{
		try
		{
			ES2.Save<T>(in_param, in_id);
			Log.Info(string.Format("[ID={0}]で次のデータを保存しました。Data:{1}", in_id, in_param.ToString()));
		}
		catch (Exception ex)
		{
			// The error text is also put on the dialog before scene-level error handling is
			// triggered.
			SingletonMonoBehaviour<SystemManager>.Instance.Dialog.m_debugMessage = "データの保存(永続化)でエラーが発生しました。Error Message=" + ex;
			SingletonMonoBehaviour<SceneManager>.Instance.ErrorOccurred();
			Log.Error(string.Format("データの保存(永続化)でエラーが発生しました。Error Message={0}", ex));
		}
	}

	private T LoadBasic<T>(T in_basicValue, string in_id)
	{
		return LoadBasicProcess(in_basicValue, in_id);
	}

	private T LoadBasicProcess<T>(T in_basicValue, string in_id)
	{
		if (!DefKey(in_id))
		{
			Log.Warn("SaveKey.Idとして登録されていないKeyが使用されています");
		}
		T result = in_basicValue;
		// Checking existence first means a missing key returns the fallback quietly, without the
		// error path in the forced load.
		if (Exists(in_id))
		{
			result = LoadBasicProcessForce(in_basicValue, in_id);
		}
		else
		{
			Log.Info(string.Format("[ID={0}]が存在しなかったため、[{1}]オブジェクトを初期化しました", in_id, result.ToString()));
		}
		return result;
	}

	private T LoadBasicProcessForce<T>(T in_basicValue, string in_id)
	{
		// If ES2.Load throws, this fallback is returned after the error is reported.
		T result = in_basicValue;
		try
		{
			result = ES2.Load<T>(in_id);
			Log.Info(string.Format("[ID={0}]で次のデータを読込みました。Data:{1}", in_id, result.ToString()));
		}
		catch (Exception ex)
		{
			SingletonMonoBehaviour<SceneManager>.Instance.ErrorOccurred();
			Log.Error(string.Format("永続化データのロードでエラーが発生しました。Error Message={0}", ex));
		}
		return result;
	}

	public void SaveString(string in_param, string in_id)
	{
		SaveBasic(in_param, in_id);
	}

	public string LoadString(string in_id)
	{
		// A missing key loads as an empty string.
		return LoadBasic(string.Empty, in_id);
	}

	public void SaveBoolean(bool in_param, string in_id)
	{
		SaveBasic(in_param, in_id);
	}

	public bool LoadBoolean(string in_id)
	{
		// A missing key loads as false.
		return LoadBasic(false, in_id);
	}

	public void SaveOther<T>(T in_param, string in_id)
	{
		SaveBasic(in_param, in_id);
	}

	public T LoadOther<T>(T in_value, string in_id)
	{
		return LoadBasic(in_value, in_id);
	}

	public bool Exists(string id)
	{
		return ExistsProcess(id);
	}

	private bool ExistsProcess(string id)
	{
		return ExistsProcessForce(id);
	}

	private bool ExistsProcessForce(string id)
	{
		return ES2.Exists(id);
	}

	public void Delete(string id)
	{
		if (!DefKey(id))
		{
			Log.Warn("SaveKey.Idとして登録されていないKeyが使用されています");
		}
		// Deleting a key that does not exist only logs a warning and triggers no error handling.
		if (ES2.Exists(id))
		{
			try
			{
				ES2.Delete(id);
				Log.Info(string.Format("[ID={0}]で永続化データから削除しました", id));
			}
			catch (Exception ex)
			{
				SingletonMonoBehaviour<SceneManager>.Instance.ErrorOccurred();
				Log.Error(string.Format("永続化データの削除でエラーが発生しました。Error Message={0}", ex));
			}
		}
		else
		{
			Log.Warn(string.Format("[ID={0}]で永続化データが存在しません", id));
		}
	}

	public void DeleteAllWithException()
	{
		Array values = Enum.GetValues(typeof(SaveKey.Id));
		for (int i = 0; i < values.Length; i++)
		{
			SaveKey.Id id = (SaveKey.Id)values.GetValue(i);
			// Before Init the list is null and the condition is false for every id, so nothing is
			// deleted. After Init, a value such as StageResult is skipped and any value not in the
			// list is deleted by its name.
			if (listNotDelete != null && listNotDelete.Count > 0 && !listNotDelete.Contains(id))
			{
				Delete(id.ToString());
			}
		}
	}

	public void DeleteAllAtDataTransfer()
	{
		Array values = Enum.GetValues(typeof(SaveKey.Id));
		for (int i = 0; i < values.Length; i++)
		{
			SaveKey.Id id = (SaveKey.Id)values.GetValue(i);
			if (listNotDeleteAtDataTransfer != null && listNotDeleteAtDataTransfer.Count > 0 && !listNotDeleteAtDataTransfer.Contains(id))
			{
				Delete(id.ToString());
			}
		}
	}

	private bool DefKey(string targetId)
	{
		Array values = Enum.GetValues(typeof(SaveKey.Id));
		for (int i = 0; i < values.Length; i++)
		{
			SaveKey.Id id = (SaveKey.Id)values.GetValue(i);
			// Match is an exact, case-sensitive comparison of enum names, found by a linear scan.
			if (id.ToString() == targetId)
			{
				return true;
			}
		}
		Log.Error(string.Format("未登録のIDが指定されました。SaveKeyクラスに定義してください。指定されたID={0}", targetId));
		return false;
	}

	public string ConvertSaveKeyIdToSaveKeyIdString(SaveKey.Id in_saveKeyId)
	{
		Array values = Enum.GetValues(typeof(SaveKey.Id));
		for (int i = 0; i < values.Length; i++)
		{
			SaveKey.Id id = (SaveKey.Id)values.GetValue(i);
			// A defined value always matches itself; only a value cast from an integer outside the
			// enum falls through to the empty-string result.
			if (id == in_saveKeyId)
			{
				return in_saveKeyId.ToString();
			}
		}
		Log.Error(string.Format("未登録のIDが指定されました。SaveKeyクラスに定義してください。指定されたID={0}", in_saveKeyId));
		return string.Empty;
	}

	public SaveKey.Id ConvertSaveKeyIdStringToSaveKeyId(string in_saveKeyIdString)
	{
		Array values = Enum.GetValues(typeof(SaveKey.Id));
		for (int i = 0; i < values.Length; i++)
		{
			SaveKey.Id id = (SaveKey.Id)values.GetValue(i);
			if (id.ToString() == in_saveKeyIdString)
			{
				return id;
			}
		}
		Log.Error(string.Format("未登録のIDが指定されました。SaveKeyクラスに定義してください。指定されたID={0}", in_saveKeyIdString));
		// An unmatched string returns GUID after the error log, so a miss and the real GUID name
		// give the same result.
		return SaveKey.Id.GUID;
	}
}
