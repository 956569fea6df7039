/*
 * Keeps one panel controller per runtime type and opens, closes and queries them by generic type.
 * Init must run before the other methods: it records name pairs of panels that may not be open
 * together, deactivates every serialized controller and builds the type dictionary. Open and Close
 * toggle the GameObject, call the controller's own Open or Close and report the open panel name to
 * GameManager's state. AddPanel and AddOverridePanel register controllers supplied later.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.solvedex.harvest;

/// <summary> パネルマネージャ </summary>
public class PanelManager : SingletonMonoBehaviour<PanelManager>, IBaseManager
{
    /// <summary> パネルリスト </summary>
    [SerializeField]
    List<BasePanelController> panelControllers;

	/// <summary> ディクショナリ </summary>
	private Dictionary<Type, BasePanelController> panelControllersDictionary;

	/// <summary> 初期化済みかどうか </summary>
	private bool inited;

    /// <summary> 入力無効フラグチェック無しで,開くことが出来る状態か  </summary>
    public bool isOpeningAllMenu;

	/// <summary> 同時オープンが禁止されるパネルのペアを保存しておくリスト </summary>
	private List<ExclusivePanelPair> listExclusivePanelPair;

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init ()
	{
		// A second call returns early, so the exclusive pairs and the dictionary are built once.
		if (inited)
		{
			Log.Info (string.Format ("初期化済みのため{0}の初期化処理をスキップします", typeof (PanelManager)));
			return;
		}

		Log.Info ("Start Init PanelManager");

		listExclusivePanelPair = new List<ExclusivePanelPair> ();
		listExclusivePanelPair.Clear ();
		// Pairs hold GameObject names from the hierarchy, not types; Open compares them with
		// panel.gameObject.name, so a renamed panel object no longer matches its pair.
		listExclusivePanelPair.Add (new ExclusivePanelPair ("CharactorDetailPanel", "FormationPanel"));
		listExclusivePanelPair.Add (new ExclusivePanelPair ("CharactorDetailPanel", "CostumeChangePanel"));

		listExclusivePanelPair.Add (new ExclusivePanelPair ("FormationPanel", "CostumeChangePanel"));

		// All listed panels start inactive, so IsOpen, isActive and Open see them as closed until
		// Open runs.
		InitPanelControllers ();

		InitDictionary ();

		inited = true;

		Log.Info ("End Init PanelManager");
	}

	/// <summary>
	/// パネルコントローラーの初期化
	/// </summary>
	private void InitPanelControllers ()
	{
		foreach (BasePanelController panelController in panelControllers)
		{
			// nullCheck
			if (!IsExist (panelController))
			{
				Log.Error ("不正なパネルが登録されています.該当パネルのアクティブステートの更新をパスします.");
				continue;
			}

			panelController.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// ディクショナリの初期化
	/// </summary>
	private void InitDictionary ()
	{
		panelControllersDictionary = new Dictionary<Type, BasePanelController> ();

		foreach (BasePanelController panelController in panelControllers)
		{
			// nullCheck
			if (!IsExist (panelController))
			{
				Log.Error ("不正なパネルが登録されています.該当パネルのディクショナリ登録をパスします.");
				continue;
			}

			// Dictionary.Add throws on a second controller of the same runtime type, so each panel
			// class can appear only once in panelControllers.
			panelControllersDictionary.Add (panelController.GetType (), panelController);
		}
	}

	/// <summary>
	/// パネルがオープン状態にあるかチェックする
	/// </summary>
	/// <returns><c>true</c>, if open was ised, <c>false</c> otherwise.</returns>
	public bool IsOpen<T> () where T : BasePanelController
	{
		BasePanelController panel;

		if (panelControllersDictionary.TryGetValue (typeof (T), out panel))
		{
			if (panel.gameObject.activeSelf)
			{
				Log.Info (string.Format ("{0}パネルは開かれています", panel.name));
				return true;
			}
			else
			{
				Log.Info (string.Format ("{0}パネルは閉じられています", panel.name));
				return false;
			}
		}
		else
		{
			Log.Info (string.Format ("{0}が見つかりません", typeof (T).Name));

			return false;
		}
	}

	/// <summary>
	/// パネルを開く
	/// </summary>
	/// <typeparam name="T">パネルの型</typeparam>
	public void Open<T> () where T : BasePanelController
	{
		BasePanelController panel;

		if (panelControllersDictionary.TryGetValue (typeof (T), out panel))
		{
			if (panel.gameObject.activeSelf)
			{
				Log.Info (string.Format ("オープン中の{0}パネルをオープンしようとしています", panel.name));
				return;
			}

			// Each pair is checked in both directions. Example: with FormationPanel active,
			// opening CharactorDetailPanel matches pair 0 as PanelA;
			// GameObject.Find("FormationPanel") returns it, and the open is cancelled. Find
			// returns only active objects, so an inactive partner does not block.
			for (int i = 0; i < listExclusivePanelPair.Count; i++)
			{
				if (panel.gameObject.name == listExclusivePanelPair[i].PanelA)
				{
					// BがすでにOpenされている場合Aを開かない
					if (GameObject.Find (listExclusivePanelPair[i].PanelB) != null)
					{
						Log.Info (listExclusivePanelPair[i].PanelB + " opened. " + listExclusivePanelPair[i].PanelA + " open cancel.");

						return;
					}
				}

				if (panel.gameObject.name == listExclusivePanelPair[i].PanelB)
				{
					// AがすでにOpenされている場合Bを開かない
					if (GameObject.Find (listExclusivePanelPair[i].PanelA) != null)
					{
						Log.Info (listExclusivePanelPair[i].PanelA + " opened. " + listExclusivePanelPair[i].PanelB + " open cancel.");

						return;
					}
				}

			}

			// The object is activated before panel.Open runs, and GameManager's state receives the
			// panel name afterwards.
			panel.gameObject.SetActive (true);
			panel.Open ();

			Log.Info (string.Format ("[{0}]パネルを開きました", panel));

			SingletonMonoBehaviour<GameManager>.Instance.state.ChangeOpenPanel (panel.name);
		}
		else
		{
			Log.Error (string.Format ("{0}が見つかりません", typeof (T).Name));
		}
	}

	/// <summary>
	/// パネルを開く（ フェードイン付き ）
	/// </summary>
	/// <typeparam name="T">パネルの型</typeparam>
	public void OpenWithFadeIn<T> () where T : BasePanelController
	{
		BasePanelController panel;

		if (panelControllersDictionary.TryGetValue (typeof (T), out panel))
		{
			if (panel.gameObject.activeSelf)
			{
				Log.Info (string.Format ("オープン中の{0}パネルをオープンしようとしています", panel.name));
				return;
			}
            
			// Unlike Open, this skips the exclusive-pair check before activating; it then starts a
			// fade through TweenUtil.AlphaFromZero.
			panel.gameObject.SetActive (true);
			panel.Open ();
			TweenUtil.AlphaFromZero (panel.gameObject, 1f, 1f, null);

			Log.Info (string.Format ("[{0}]パネルを開きました", panel));

			SingletonMonoBehaviour<GameManager>.Instance.state.ChangeOpenPanel (panel.name);
		}
		else
		{
			Log.Error (string.Format ("{0}が見つかりません", typeof (T).Name));
		}
	}

    /// <summary>
    /// パネルを閉じる
    /// </summary>
	/// <typeparam name="T">パネルの型</typeparam>
	public void Close<T> () where T : BasePanelController
    {
        BasePanelController panel;

        if (panelControllersDictionary.TryGetValue(typeof(T), out panel))
        {
            if (!panel.gameObject.activeSelf)
            {
                Log.Info(string.Format("オープンしていない{0}パネルをクローズしています", panel.name));
                return;
            }

            // Close runs while the object is still active; then it is hidden, and GameManager's
            // state is set to an empty panel name.
            panel.Close();
            panel.gameObject.SetActive(false);

            Log.Info(string.Format("[{0}]パネルを閉じました", panel));

            SingletonMonoBehaviour<GameManager>.Instance.state.ChangeOpenPanel(string.Empty);
        }
        else
        {
            Log.Error(string.Format("{0}が見つかりません", typeof(T).Name));
        }
    }

	/// <summary>
	/// 全てのパネルを閉じる
	/// </summary>
	public void CloseAll ()
	{
		// Covers every registered panel, open or not: each gets Close and an alpha tween toward 0.
		// The GameObjects stay active, and GameManager's open-panel state is left unchanged.
		foreach (BasePanelController panel in panelControllersDictionary.Values)
		{
			panel.Close ();

			TweenAlpha.Begin (panel.gameObject, 1f, 0f);

			Log.Info (string.Format ("[PanelManager#CloseAll][{0}]パネルを閉じました", panel));
		}
	}

	/// <summary>
	/// パネルの取得
	/// </summary>
	/// <typeparam name="T">パネルの型</typeparam>
	/// <returns>見つかったパネル</returns>
	public T Get<T> () where T : BasePanelController
	{
		BasePanelController panel;

		// Yields null when nothing is registered under typeof(T).
		panelControllersDictionary.TryGetValue (typeof (T), out panel);

		return panel as T;
	}

    /// <summary>
    /// パネルが画面表示しているか判定
    /// </summary>
    public bool isActive<T>()
    {
        BasePanelController panel;

        // Gives the same answer as IsOpen without logging it, but logs a missing type as an error.
        if (panelControllersDictionary.TryGetValue(typeof(T), out panel))
        {
            if (panel.gameObject.activeSelf)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            Log.Error(string.Format("{0}が見つかりません", typeof(T).Name));
            return false;
        }
    }

	/// <summary>
	/// パネルを追加する
	/// </summary>
	/// <param name="in_panel">追加するパネル</param>
	/// <typeparam name="T">パネルの型</typeparam>
	public T AddPanel<T> (T in_panel) where T : BasePanelController
	{
		// 対象のパネルが未登録の場合、登録を行う
		if (!IsExistUnityObject (this.Get<T> ()))
		{
			// The controller is keyed by in_panel.GetType(), so if that differs from T, the Get<T>
			// below finds nothing and null is returned. This method does not deactivate the added
			// panel.
			panelControllers.Add(in_panel);
			panelControllersDictionary.Add (in_panel.GetType (), in_panel);
		}
		
		return this.Get <T> ();
	}

	/// <summary>
	/// 登録されている型のパネルを上書きします.
	/// 既に登録されていた情報は破棄され,渡されたパネルが登録されます.
	/// </summary>
	/// <param name="in_panel">追加するパネル</param>
	/// <typeparam name="T">パネルの型</typeparam>
	public T AddOverridePanel<T> (T in_panel) where T : BasePanelController
	{
		// 既に指定されている型のパネルが存在するか
		if( IsExistUnityObject( this.Get<T>() ) )
		{
			// パネルを追加しようとしましたが,指定された型のパネルが既に登録済みであるため,
			// 既に登録されているパネル情報を破棄します
			Log.Error ("パネルを追加しようとしましたが,指定された型のパネルが既に登録済みであるため," +
				"既に登録されているパネル情報を破棄します.\n" +
				"Type : " + typeof( T ).Name );

			// 対象部分を除去
			panelControllersDictionary.Remove (in_panel.GetType ());
		}

		// パネルの追加を行います
		this.AddPanel<T> (in_panel);

		// Only the dictionary entry is replaced; the earlier controller stays in panelControllers
		// next to the new one.
		return this.Get <T> ();
	}

	/// <summary> パネル排他情報保存用クラス </summary>
	public class ExclusivePanelPair
	{
		/// <summary> パネルA </summary>
		public string PanelA;	// UI Panel GameObject(Hierarchey 上の名称)

		/// <summary> パネルB </summary>
		public string PanelB;	// UI Panel GameObject(Hierarchey 上の名称)

		/// <summary> 生成 </summary>
		/// <param name="valueA">パネルA</param>
		/// <param name="valueB">パネルB</param>
		public ExclusivePanelPair (string valueA, string valueB)
		{
			// The order within a pair does not matter, since Open tests both directions.
			PanelA = valueA;
			PanelB = valueB;
		}
	}
}
