/*
 * Drives one on-screen Live2D character. It loads the model JSON, textures, expressions, physics
 * and pose from the persistent data folder, decides which motion to play and when, and writes
 * per-frame parameters such as drag, sway, accelerometer tilt and lip sync. Initialize must run
 * first with a CLAppModelInitializeArgument, then one LoadFromStreamingAssets overload, and after
 * that Update and Draw each frame. A motion request goes StartRandomMotion, then
 * GetStartMotionNumberRandom, then the CreateStartMotionArgument chain, then StartMotion, which
 * caches the motion, sets its fades, plays its voice and shows its text. Character IDs 1 to 9 and
 * 10000 and up follow separate fallback, texture and numbering rules, and for 10000 and up a mood
 * state picked at load steers idle and tap choices.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using UnityEngine;
using live2d;
using live2d.framework;
using com.solvedex.harvest;
using eHomeInputBtn = HomeInputManager.Button;

public class LAppModel : L2DBaseModel
{		
	/// <summary>
	/// Initialize casts its argument to this type, so passing any other CHTObject there throws an
	/// invalid cast before anything is set.
	/// </summary>
	public class CLAppModelInitializeArgument : CHTObject
	{
		public LAppModelProxy m_controller;

		public CLAppModelInitializeArgument(LAppModelProxy in_controller)
		{
			m_controller = in_controller;
		}
	}

	/**
	 * モーション開始時の引数をまとめたクラス
	 */
	public class CStandingCharacterObjectStartMotionArgument : CHTObject
	{
		/// <summary>
		/// Each getter below returns the stored string only when the IsExist check passes, and
		/// otherwise logs and returns null, so callers must handle null rather than an empty value.
		/// </summary>
		protected string	m_motionGroup;		//モーショングループの名称
		protected int 		m_motionNumber;		//モーションの番号
		protected int 		m_motionPriority;	//モーションの優先順位
		protected string 	m_motionName;		//モーションの名前

		protected string 	m_motionSoundLocalPath;	//モーション時再生するサウンドのパス
		protected string	m_motionText;		//モーション時表示する文字列

		public CStandingCharacterObjectStartMotionArgument(string in_motionGroup, int in_motionNumber, int in_motionPriority, string in_motionName, string in_motionSoundLocalPath, string in_motionText)
		{
			m_motionGroup = in_motionGroup;
			m_motionNumber = in_motionNumber;
			m_motionPriority = in_motionPriority;
			m_motionName = in_motionName;
			m_motionSoundLocalPath = in_motionSoundLocalPath;
			m_motionText = in_motionText;
		}

		/**
		 * MotionNameを取得する.
		 * モーショングループのファイルが存在しないことを示すNULLが代入されていた場合falseを返す
		 * @return モーショングループのファイルが存在するかどうかの真偽値
		 */
		protected bool AcquireMotionName()
		{
			return IsMotionNameExist();
		}

		public bool IsMotionNameExist()
		{
			return this.IsExist(m_motionName);
		}

		/**
		 * MotionGroupの文字列を取得する.
		 * @return MotionGroupの文字列
		 */
		public string GetMotionGroupString()
		{
			if(this.IsExist(m_motionGroup))
			{
				return m_motionGroup;
			}

			Log.Error(Log.CreateCalledFunctionName("CStandingCharacterObjectStartMotionArgument", "GetMotionGroupString") + " Failed. m_motionGroup Is Not Exist.");
			
			return null;
		}

		/**
		 * MotionNumberの値を取得する
		 * @return MotionNumberの値
		 */
		public int GetMotionNumber()
		{
			return m_motionNumber;
		}

		/**
		 * Motionの実行に関する優先順位を取得する
		 * @return モーションの実行に関する優先順位
		 */
		public int GetMotionPriority()
		{
			return m_motionPriority;
		}

		/**
		 * 実行モーションの名前を取得する
		 * @return 実行モーションの名前
		 */
		public string GetMotionName()
		{
			if(AcquireMotionName() == true)
			{
				return m_motionName;
			}

			Log.Warn(Log.CreateCalledFunctionName("CStandingCharacterObjectStartMotionArgument", "GetMotionGroupString") + " Failed. m_motionName Is Not Exist.", Log.ERichTextColor.normal);
			
			return null;

		}

		/**
		 * 実行したサウンドのローカルパスを取得する
		 * @return サウンドのローカルパス
		 */
		public string GetMotionSoundLocalPath()
		{
			if(this.IsExist(m_motionSoundLocalPath) == true)
			{
				return m_motionSoundLocalPath;
			}

			Log.Warn(Log.CreateCalledFunctionName("CStandingCharacterObjectStartMotionArgument", "GetMotionSoundLocalPath") + " Failed. m_motionSoundLocalPath Is Not Exist.", Log.ERichTextColor.normal);
			
			return null;
		}

		/**
		 * モーション時表示する文字列を取得する
		 * @return モーション時表示する文字列
		 */
		public string GetMotionText()
		{
			if(this.IsExist(m_motionText) == true)
			{
				return m_motionText;
			}
			
			Log.Warn(Log.CreateCalledFunctionName("CStandingCharacterObjectStartMotionArgument", "GetMotionText") + " Failed. m_motionText Is Not Exist.", Log.ERichTextColor.normal);
			
			return null;
		}
	}

	/// <summary>
	/// Looked up during loading from a scene object named L2DSoundUtil; Update reads its output
	/// samples for the mouth, and while it is null the volume used is 0.
	/// </summary>
	private AudioSource audioSourceMouth;
	
	/** Unity側につけるController */
	private LAppModelProxy parent = null;

	/** LAppView */
	private LAppView view = null;

	private String modelHomeDir;
	private ModelSetting modelSetting = null;
	private Matrix4x4 matrixHitArea;
	
	/// <summary>
	/// The proxy's own AudioSource, used only by StartVoice; it stays null when the proxy has none.
	/// </summary>
	private AudioSource asVoice = null;
	
	/// <summary>
	/// Filled from the attached mesh in Initialize and left as a zero-size default when there is no
	/// MeshFilter; Draw scales the model by half its x and z sizes.
	/// </summary>
	private Bounds bounds;

	//テクスチャのロード数
	private int textureCount = 0;
	
	/// <summary>
	/// These four identity values are set at load, and checkPath may overwrite all of them, so
	/// every later texture, motion and voice path follows whatever checkPath left here.
	/// </summary>
	protected string charaName = String.Empty;
	protected int charaID = 0;
	private string clothString = "00";
	private int cloth = 0;
    private int jobRank = 1;
	
	private bool enableInfo = false;
	private bool enableEvent = false;
	private bool enableTarget = false;
	private DateTime birthday;

	/// <summary>
	/// The number from the last StartRandomMotion, also copied to the proxy; the tap_body and
	/// wait_execute picks retry so they do not repeat it.
	/// </summary>
	protected int beforeMotionNo = -1;

	/// <summary>
	/// When true, JSON reading and model loading are skipped, and StartMotion goes on even without
	/// loaded motion data.
	/// </summary>
	protected bool m_notLive2D = false;

	/// <summary>
	/// Whether the character voice was playing on the previous frame, so Update can spot the frame
	/// where playback stops.
	/// </summary>
	protected bool m_isPreSoundPlaying = false;

	/// <summary>
	/// Countdowns in seconds, reduced by Time.deltaTime in Update: 25 s between wait_execute
	/// motions, 1 s before the login motion, and 0.5 s between volume checks.
	/// </summary>
	protected float waitExecute = TIME_WAIT_EXECUTE;
	private float waitLogin = 1f;
	private float waitCheckVolume = TIME_WAIT_CHECK_VOLUME;
	protected const float TIME_WAIT_EXECUTE = 25f;
	private const float TIME_WAIT_CHECK_VOLUME = 0.5f;
	
	private System.Random rand = new System.Random();

	/// <summary>
	/// SLEEP is 1, so the states run 1 to 4; only loading for IDs of 10000 and up assigns anything
	/// other than NORMAL.
	/// </summary>
	private enum State
	{
		SLEEP = 1,
		TIRED,
		NORMAL,
		BERSERK,
	}

	private int state = (int)State.NORMAL;
	
	/// <summary>
	/// One-shot flag read by StartMotion to choose a forced message over a normal one, and cleared
	/// once a text is shown.
	/// </summary>
	protected bool m_forceMessage = false;
	private bool loginExecute = false;
	private bool setVolumeFinished = false;

	/// <summary>
	/// -1 means unset; in ScenarioScene an idle pick uses this number whenever it is 0 or more.
	/// </summary>
	private int specific_idle_id = -1;
	private float timeWindowDisable = -1.0f;
	
	/// <summary>
	/// lastVolume carries the smoothed mouth volume between frames; scaleVolume multiplies the
	/// lip-sync value before it reaches the mouth parameter.
	/// </summary>
	private float lastVolume = 0f;
	private float scaleVolume = 12f;

	/// <summary>
	/// Stores the id for later scenario idle picks and also starts that idle motion at once, with
	/// priority 2.
	/// </summary>
	public void SetSpecificIdleId(int value)
	{
		specific_idle_id = value;
		StartMotion("idle", value, 2);
	}

	public void SetBirthday(DateTime value)
	{
		birthday = value;
	}
	
	public void SetEnableInfo(bool value)
	{
		enableInfo = value;
	}
	
	public void SetEnableEvent(bool value)
	{
		enableEvent = value;
	}
	
	public void SetEnableTarget(bool value)
	{
		enableTarget = value;
	}
	
	//テクスチャのロード数を取得
	public int GetTextureCount(){
		return textureCount;
	}

	public LAppModel()
	{
		m_isPreSoundPlaying = false;
	}

	/// <summary>
	/// The four enable flags and the birthday are refreshed before the isInitialized check, so a
	/// repeated call still updates them but returns null and leaves the proxy, audio and view
	/// unchanged.
	/// </summary>
	public virtual CHTObject Initialize(CHTObject in_argument)
	{
		CLAppModelInitializeArgument argument = (CLAppModelInitializeArgument)in_argument;

		LAppModelProxy controller = argument.m_controller;
		
		birthday = SingletonMonoBehaviour<CharacterManager>.Instance.GetBirthday();
		enableInfo = SingletonMonoBehaviour<CharacterManager>.Instance.GetEnableInfo();
		enableEvent = SingletonMonoBehaviour<CharacterManager>.Instance.GetEnableEvent();
		enableTarget = SingletonMonoBehaviour<CharacterManager>.Instance.GetEnableTarget();
		
		Log.Info("LAppModel Constractor " + birthday.Month + "," + birthday.Day, Log.ERichTextColor.normal);

		if(isInitialized())
		{
			return null;
		}
		
		parent = controller;
		// The AudioSource is only wired up here; with none present, StartVoice later just logs and
		// returns.
		if (parent.GetComponent<AudioSource> () != null)
		{
			asVoice = parent.gameObject.GetComponent<AudioSource> ();
			asVoice.playOnAwake = false;
		}
		else
		{
			if (LAppDefine.DEBUG_LOG)
				Debug.Log("Live2D : AudioSource Component is NULL !");
		}

		bounds = new Bounds();
		// アタッチしているメッシュの大きさを取得し、モデルの当たり判定を求める
		MeshFilter mf = parent.GetComponent<MeshFilter>();
		// sharedMesh is read directly, so the MeshFilter must already hold a mesh; its bounds
		// become the scale Draw uses.
		if (mf != null) {		
			bounds = mf.sharedMesh.bounds;
		}

		// The view needs the proxy transform set just above; AnalysisLoadingModelSettingJson later
		// calls SetupView on it, so Initialize must come before any load.
		view = new LAppView(this, parent.transform);
		view.StartAccel();

		SingletonMonoBehaviour<CharacterManager>.Instance.InitializeMessageWindow();
		
		return this;
	}

	/// <summary>
	/// パスのチェック(クロスドレスで被っている場合と、フォルダが見つからない場合は通常ドレスに変更)
	/// </summary>
	/// <param name="path"></param>
	protected virtual string checkPath(string path)
	{
		// Only a missing file triggers fallback; an existing path is returned unchanged, and
		// nothing is checked for the rebuilt path at the end.
		if (!File.Exists(path))
		{
			// エラー回避のため、クロスドレスが見つからなかった場合は通常ドレスに変更する
			if (parent.gameObject.name.Contains("Live2D_Canvas_Mascot"))
			{
				this.clothString = "1001";
				this.charaName = "aria";
				this.charaID = 10000;
				this.cloth = 1001;
			}
			else if (charaID >= 1 && charaID <= 9)
			{
				// For IDs 1 to 9 the costume is reset by ID range, for example ID 5 gives cloth 2
				// and clothString "02", and ID 2 gives cloth 1 and "01", before the path is
				// rebuilt and checked once more.
				switch(charaID)
				{
				case 4:
				case 5:
				case 6:
					cloth = 2;
					break;
				case 7:
				case 8:
				case 9:
					cloth = 3;
					break;
				default:
					cloth = 1;
					break;
				}
				
				clothString = "0" + cloth;
				charaName = CommonUtil.CharacterNumToLive2DPath(charaID);
				
				path = (Application.persistentDataPath + "/live2d/" + charaName + "/" + charaName + "_" + clothString + "_model.json");
				
				if(!File.Exists(path))
				{
					this.clothString = "01";
					this.charaName = "akari";
					this.charaID = 2;
					this.cloth = 1;
				}
			}
			else
			{
				this.clothString = "01";
				this.charaName = "akari";
				this.charaID = 2;
				this.cloth = 1;
			}
			
			// 元のファイルが存在しない場合でも標準アカリに置き換えたファイルなら存在する確率はあるので
			//標準アカリファイルのパスを作り直す
			path = (Application.persistentDataPath + "/live2d/" + charaName + "/" + charaName + "_" + clothString + "_model.json");
		}
		// The returned path may differ from the input, and the identity fields may have changed as
		// a side effect.
		return path;
	}
	
	/// <summary>
	/// ModelのJsonファイルのパスを生成する
	/// </summary>
	/// <returns></returns>
	protected virtual string CreateModelJsonPath()
	{
		// フォルダ名とジョブランクから表情、姿勢JSONファイルパスを生成
		string path = String.Empty;
		this.clothString = String.Empty;
		
		// Costumes under 10 are zero-padded to two digits, so cloth 3 gives "03" and cloth 12
		// gives "12"; the path then ends in name_03_model.json inside the live2d/name folder.
		if( cloth < 10 )
		{
			this.clothString = "0" +  this.cloth;
		}
		else
		{
			this.clothString = "" +  this.cloth;
		}

		path = (Application.persistentDataPath + "/live2d/" + charaName + "/" + charaName + "_" + clothString + "_model.json");

		return path;
	}

	/**
	 * 外部定義ファイル(json)と合わせてモデルを生成する
	 * @param name      キャラクタ名(フォルダ名)
	 * @param chara_id  キャラクタID
	 * @param cloth_id  衣装ID
	 * @param job_rank  ジョブランク
	 */
	public void LoadFromStreamingAssets(string name, int chara_id, int cloth_id, int job_rank, int in_tiredRandomRangeMax = 4 )
	{
		// The identity fields must be set before CreateModelJsonPath, because it builds the path
		// from them, and checkPath may then change them.
		Log.Info("LoadFromStreamingAssets "+name + "," + chara_id + "," + cloth_id + "," + job_rank, Log.ERichTextColor.normal);
		Log.Info("parent.gameObject.name:" + parent.gameObject.name, Log.ERichTextColor.normal);

		cloth = cloth_id;
		charaName = name;
		charaID = chara_id;
		jobRank = job_rank;
		
		string path = CreateModelJsonPath();

		path = this.checkPath(path);
		
		String json = null;

		if( !m_notLive2D )
		{
			json = L2DFileUtil.ReadTxt(path);
		}

		// Only IDs of 10000 and up get a mood; the state keeps any value from an earlier load,
		// because no branch here sets NORMAL again.
		if( charaID >= 10000 )
		{
			// At night the state is split evenly between SLEEP and BERSERK, since Range(0,2)
			// returns 0 or 1.
			if(DateTimeUtil.GetNowTimePeriodB() == GameTime.TimeZone.Night) 
			{
				if(UnityEngine.Random.Range(0,2) <= 0)
				{
					state = (int)State.SLEEP;
				}
				else
				{
					state = (int)State.BERSERK;
				}
			}
			else
			{
				// Range with an int maximum excludes that maximum, so the default of 4 gives TIRED
				// one time in four, and the value 2 passed by the other overload gives one in two.
				if( UnityEngine.Random.Range( 0, in_tiredRandomRangeMax ) <= 0 ) 
				{
					state = (int)State.TIRED;
				}
			}
		}

		AnalysisLoadingModelSettingJson(json);
	}

	public void LoadFromStreamingAssets(String dir, String filename)
	{
		Log.Info("LAppModel LoadFromStreamingAssets:" + dir + "," + filename, Log.ERichTextColor.normal);
		Log.Info("name:" + parent.gameObject.name, Log.ERichTextColor.normal);
		if (LAppDefine.DEBUG_LOG) Debug.Log(dir + filename);
		
		modelHomeDir = dir;

		// These defaults are used only when the proxy component is missing from the GameObject.
		this.charaName = "akari";
		this.charaID = 2;
		this.cloth = 1;
		
		// LAppModelProxyを取ってきて、キャラ情報を取得したりする
		LAppModelProxy appModel = parent.gameObject.GetComponent<LAppModelProxy>();

		if (appModel != null)
		{
			this.charaName = appModel.CharacterName;
			this.charaID = appModel.CharacterID;
			this.cloth = appModel.Costume;
			this.jobRank = appModel.JobRank;
			// A costume of 0 or below is raised to 1, so the padded string is never "00" or
			// negative.
			if( this.cloth <= 0 )
			{
				this.cloth = 1;
			}
		}
		// Passing 2 sets the TIRED chance for IDs of 10000 and up to one in two.
		LoadFromStreamingAssets(charaName,charaID, cloth,jobRank, 2);
	}
	
	/**
	 * モデルの設定情報を読み込みモデルを生成する
	 * @param json モデルの設定情報を記載したjsonファイル
	 */
	protected void AnalysisLoadingModelSettingJson(String modelJson)
	{
		// With m_notLive2D set, nothing below runs, so initialized stays as it was and Update
		// keeps returning early.
		if( m_notLive2D )
		{
			return;
		}

		Log.Info("Init " + modelJson, Log.ERichTextColor.normal);

		GameObject goL2DSound = GameObject.Find("L2DSoundUtil") ;

		if( goL2DSound != null )
		{
			audioSourceMouth = goL2DSound.GetComponent<AudioSource>() ;
		}
		
		// Setting updating to true and initialized to false makes Update return early until
		// ConfigureStartFinishState runs at the end of this method.
		ConfigureStartLoadState();
		
		modelSetting = new ModelSettingJson(modelJson);
		
		if(LAppDefine.DEBUG_LOG) Debug.Log("Start to load model");
		
		if(modelSetting.GetModelFile() != null) {
			
			// The model binary is charaName's folder plus the JSON's model file name plus .bytes;
			// the folder comes from charaName, which checkPath may have replaced.
			loadModelData(Application.persistentDataPath + "/live2d/"+this.charaName+"/" + modelSetting.GetModelFile() + ".bytes");
			
			int texNum = modelSetting.GetTextureNum();

			textureCount = 0;

			//テクスチャロード
			for (int i = 0; i < texNum; i++) {
				
				try{
					//テクスチャロード
					string modelTextureFile = string.Empty;

					// Only texture index 1 of costumes 1 to 6 for IDs 1 to 9 gets a job-rank
					// suffix: rank 2 gives "_b", ranks above 2 give "_c", and any other rank, 1 or
					// below, gives "_a".
					if(i == 1 && cloth >= 1 && cloth <= 6 && charaID >= 1 && charaID <= 9)
					{
						modelTextureFile = "_a";

						if(jobRank == 2)
						{
							modelTextureFile = "_b";
						}
						else if(jobRank > 2)
						{
							modelTextureFile = "_c";
						}
					}
					
					loadTexture(i, Application.persistentDataPath + "/live2d/"+this.charaName+"/" + modelSetting.GetTextureFile (i) + modelTextureFile + ".png" );
				}catch{}
				// The count goes up even when loadTexture throws, so GetTextureCount reports
				// textures attempted, not textures loaded.
				textureCount++;
			}
		}
		
		//表情データロード
		int expNum = modelSetting.GetExpressionNum();
		
		if (expNum != 0) {
			for (int i = 0; i < expNum; i++) {
				try{
					// Each expression is registered under its JSON name, which SetExpression looks
					// up; a failing file is skipped silently.
					loadExpression(modelSetting.GetExpressionName(i), Application.persistentDataPath + "/live2d/"+this.charaName+"/" + modelSetting.GetExpressionFile(i) );
				}catch{}
			}
		}
		
		// 物理演算設定データ読み込み
		if (modelSetting.GetPhysicsFile() != null) {
			try{
				loadPhysics(Application.persistentDataPath + "/live2d/"+this.charaName+"/" + modelSetting.GetPhysicsFile() );
			}catch{}
		}
		
		// ポーズ情報
		if (modelSetting.GetPoseFile() != null) {
			
			try{
				loadPose(Application.persistentDataPath + "/live2d/"+this.charaName+"/" + modelSetting.GetPoseFile() );
			}catch{}
		}
		
		
		// The JSON's initial parameter values and part opacities are written only after physics
		// and pose load.
		for (int i = 0; i < modelSetting.GetInitParamNum(); i++)
		{
			String id = modelSetting.GetInitParamID(i);
			float v = modelSetting.GetInitParamValue(i);
			
			live2DModel.setParamFloat(id,v);
		}
		
		for (int i = 0; i < modelSetting.GetInitPartsVisibleNum(); i++)
		{
			
			String id = modelSetting.GetInitPartsVisibleID(i);
			float v = modelSetting.GetInitPartsVisibleValue(i);
			live2DModel.setPartsOpacity(id,v);
		}

		// A fresh blinker replaces any earlier one on every load.
		eyeBlink = new L2DEyeBlink();
		
		// For the three non-normal moods, one motion pass is run and an idle motion is started
		// during loading, so the mood's idle number is in place before the first Update.
		switch(state)
		{
		case (int)State.SLEEP:
		case (int)State.TIRED:
		case (int)State.BERSERK:
			// 初期パラメータで一旦更新
			live2DModel.loadParam();
			bool updated = mainMotionManager.updateParam(live2DModel);
			live2DModel.saveParam();
			
			StartRandomMotion ("idle", 1);	// ランダムで待機モーション開始
			
			// 初期パラメータで物理演算を更新
			if (physics != null) {
				physics.updateParam(live2DModel);
			}

			// ポーズエンジン更新
			if (pose != null)
			    pose.updateParam(live2DModel);
			
			live2DModel.update();
			break;
		}
		
		// SetupView needs the canvas size of the loaded model, so it must come after
		// loadModelData.
		view.SetupView(live2DModel.getCanvasWidth(), live2DModel.getCanvasHeight());

		// Only from here on do Update and the rest of the per-frame work run.
		ConfigureStartFinishState();
	}

	/// <summary>
	/// 開始時状態を設定する
	/// </summary>
	protected bool ConfigureStartLoadState()
	{
		// Both flags come from the base model class and are what isInitialized and isUpdating
		// report in Update.
		updating = true ;
		initialized = false ;

		return true;
	}
	
	/// <summary>
	/// 準備完了状態を設定する
	/// </summary>
	protected bool ConfigureStartFinishState()
	{
		updating = false ;
		initialized = true ;

		return true;
	}

	public virtual bool CheckModel()
	{
		return true;
	}

	/// <summary>
	/// Live2Dアニメーション処理を行う
	/// </summary>
	public void Update()
	{
		// FinishedVoicePlaying fires once, on the frame where playback goes from playing to
		// stopped; if the voice manager is missing, it fires on every frame.
		if(this.IsExist<GameCharacterVoiceManager>(SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance))
		{
			if(SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance.IsSoundPlaying()==false && m_isPreSoundPlaying==true)
			{
				SingletonMonoBehaviour<CharacterManager>.Instance.FinishedVoicePlaying();
			}
			m_isPreSoundPlaying = SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance.IsSoundPlaying();
		}
		else
		{
			SingletonMonoBehaviour<CharacterManager>.Instance.FinishedVoicePlaying();
			m_isPreSoundPlaying = false;
		}
		
		// Volume is applied at most once, retried every 0.5 s until neither dialog object is found
		// in the scene.
		if(!setVolumeFinished)
		{
			waitCheckVolume -= Time.deltaTime;
			if(waitCheckVolume <= 0f)
			{
				if(GameObject.Find("DialogPage") == null && GameObject.Find("DialogYesNo") == null)
				{
					SingletonMonoBehaviour<CharacterManager>.Instance.SetVolume();
					setVolumeFinished = true;
				}
				waitCheckVolume = TIME_WAIT_CHECK_VOLUME;
			}
		}

		//Update/Drawの実行順は変更しない。Update後にメッシュ作成をしているので、Drawを先に行うとバグる
		if (!isInitialized() || isUpdating())
		{
			return;
		}

		view.Update(Input.acceleration);

		// Without model data the frame stops here, unless m_notLive2D is set, in which case it
		// goes on.
		if (!this.IsExist<ALive2DModel>(live2DModel) && !m_notLive2D)
		{
			if (LAppDefine.DEBUG_LOG) {
				Debug.Log("Can not update there is no model data");
			}
			return;
		}
		
		// デバッグ情報を入れるためゲーム時以外も更新処理
		if (!UnityEngine.Application.isPlaying && this.IsExist<ALive2DModel>(live2DModel))
		{
			// Outside play mode only the model update runs, with no motions, timers or input.
			live2DModel.update();
			return;
		}
		
		// Elapsed seconds are turned into radians at one full turn per second, so sin(radian / k)
		// below repeats every k seconds.
		long timeMSec = UtSystem.getUserTimeMSec() - startTimeMSec;
        double t = (timeMSec / 1000.0);
        double cycle = 2.0 * Math.PI;
        double radian = t * cycle;
		
		
		// Login and idle-chatter timing runs only in HomeScene while neither the info panel object
		// nor the event panel object exists.
		if(Application.loadedLevelName == "HomeScene" && ! GameObject.Find( "WvInfoInHomePanel" ) && ! GameObject.Find( "WvEventInHomePanel" ) )
		{
			if(!loginExecute)
			{
				waitLogin -= Time.deltaTime;
				if(waitLogin <= 0f)
				{
					string motionGroup = "login";
					// When the proxy says no voice should play, a wait_execute motion is used in
					// place of the login greeting.
					if( ! parent.ShouldPlayVoice() )
					{
						motionGroup = "wait_execute";
					}
					StartRandomMotion( motionGroup, 2 );
					loginExecute = true;
				}
			}
			else
			{
				waitExecute -= Time.deltaTime;
				if(waitExecute <= 0f)
				{
					StartRandomMotion("wait_execute", 2);
					waitExecute = TIME_WAIT_EXECUTE;
				}
			}
		}

		// Whenever the current motion has ended, a random idle is started at priority 1, which
		// keeps the model always animating.
		if(IsMotionFinished() == true)
		{
			StartRandomMotion ("idle", 1);
		}
		
		// nullチェック
		if( live2DModel == null )
		{
			return;
		}

		// 初期パラメータで読み込み
		live2DModel.loadParam();

		// モーションがセットされていれば再生
		bool updated = mainMotionManager.updateParam(live2DModel);

		// Parameters are saved right after the motion is applied and reloaded at the start of the
		// next frame, so the additive drag, sway and tilt terms below start again from the
		// motion's values each frame instead of piling up.
		live2DModel.saveParam();

			if(expressionManager != null) {
				expressionManager.updateParam(live2DModel);
			}
		
		// Drag steering applies only in NORMAL, so sleeping, tired or berserk mascots do not
		// follow the pointer.
		if (state == (int)State.NORMAL)
		{
			
			// DRAGGING
			// マウスの位置に顔を動かす（ドラッグ中など）
			live2DModel.addToParamFloat("PARAM_ANGLE_X"		, (dragX * 30), 1);
			live2DModel.addToParamFloat("PARAM_ANGLE_Y"		, (dragY * 30), 1);
			live2DModel.addToParamFloat("PARAM_ANGLE_Z"		, (dragX * dragY) * -30, 1);
			live2DModel.addToParamFloat("PARAM_BODY_ANGLE_X"	, (dragX), 10);
			
			live2DModel.addToParamFloat("PARAM_EYE_BALL_X"	, (dragX), 1);
			live2DModel.addToParamFloat("PARAM_EYE_BALL_Y"	, (dragY), 1);
			
		}
		
        // 顔を少し動かす 
		live2DModel.addToParamFloat("PARAM_ANGLE_X", (float)(15 * Math.Sin(radian / 6.5345)), 0.5f);
		// The sway terms use periods of about 6.5, 3.5, 5.5 and 15.5 seconds, so the head angles
		// peak at ±15, ±8 and ±10 and seldom line up.
		live2DModel.addToParamFloat("PARAM_ANGLE_Y", (float)(8 * Math.Sin(radian / 3.5345)), 0.5f);
		live2DModel.addToParamFloat("PARAM_ANGLE_Z", (float)(10 * Math.Sin(radian / 5.5345)), 0.5f);
		live2DModel.addToParamFloat("PARAM_BODY_ANGLE_X", (float)(4 * Math.Sin(radian / 15.5345)), 0.5f);
		// Breath swings from 0 to 1 and back every 3.2345 s; at t = 0 it is 0.5.
		live2DModel.setParamFloat("PARAM_BREATH", (float)(0.5 + 0.5 * Math.Sin(radian / 3.2345)), 1);
		
		//加速器該当2軸で制御
		live2DModel.addToParamFloat("PARAM_ANGLE_X", 90 * accelX, 0.5f );
		// Sideways device tilt turns the head strongly, at 90 times accelX, and leans it lightly,
		// at 10 times accelX.
		live2DModel.addToParamFloat("PARAM_ANGLE_Z", 10 * accelX, 0.5f );
		
		// 物理演算の設定

        if(physics != null) {
        	physics.updateParam(live2DModel);
        }
		if(lipSync)
		{
			float volume;
			if( audioSourceMouth == null) {
				volume = 0;
			}
			else {
				// Volume is the mean absolute value of the latest 256 output samples on channel 0;
				// a silent source gives 0.
				float[] samples = new float[256];
				
				float sum = 0;
			    audioSourceMouth.GetOutputData(samples, 0);
			    foreach(var sample in samples)
				{
			       	sum += Mathf.Abs(sample);
				}
			    
			    volume = sum / 256;
			}
			
			float value;
			// Smoothing depends on the change: within 0.2 the value moves 10 percent toward the
			// new volume, a drop of more than 0.2 moves 30 percent, and any other rise moves 80
			// percent. For example, from 0 to 0.5 the value becomes 0.4, and a drop of exactly 0.2
			// takes the 80 percent branch.
			if(Mathf.Abs(lastVolume - volume) < 0.2f)
			{
				value = lastVolume*0.9f+volume*0.1f;
			}
			else if(lastVolume - volume > 0.2f)
			{
				value = lastVolume*0.7f+volume*0.3f;
			}
			else
			{
				value = lastVolume*0.2f+volume*0.8f;
			}
			lastVolume = value;
			
			setLipSyncValue(value);
			// The lip-sync value is multiplied by scaleVolume, which is 12, so a mean sample level
			// near 0.08 already reaches about 1.
			live2DModel.setParamFloat("PARAM_MOUTH_OPEN_Y", lipSyncValue*scaleVolume, 0.8f);
		}

		// ポーズ設定
		if(pose != null)
		    pose.updateParam(live2DModel);

		// Pose runs after physics and lip sync, and then a single model update applies every
		// parameter set this frame.
		live2DModel.update();
	}

	/// <summary>
	/// モーション終了確認の処理をラッピングして中身をクラスごとに上書きできるようにする
	/// </summary>
	/// <returns></returns>
	protected virtual bool IsMotionFinished()
	{
		// Derived classes can override this to change when Update restarts idle.
		return mainMotionManager.isFinished ();	
	}
	
	/// <summary>
	/// Live2Dモデル描画処理を行う
	/// </summary>
	public virtual void Draw()
	{
		// Nothing is drawn once the proxy reports it was released.
		if(parent.released)
		{
			return;
		}

		Matrix4x4 hierarchy = parent.transform.localToWorldMatrix;

		Matrix4x4 adapter = Matrix4x4.identity;
		// The adapter rotates 90 degrees about X, and the manager flips Y and scales by half the
		// mesh bounds, fitting the model's own space onto the mesh.
		adapter.SetTRS(Vector3.zero, Quaternion.Euler(90,0,0), Vector3.one);

		Matrix4x4 manager = Matrix4x4.identity;
		Vector3 scale = new Vector3(bounds.size.x/2, -1, bounds.size.z/2);
		manager.SetTRS(Vector3.zero, Quaternion.identity, scale);

		Matrix4x4 natural = Matrix4x4.identity;

		// The 16 values of the model matrix are copied into the Unity matrix index for index.
		float[] impl = modelMatrix.getArray();
		
		for(int i = 0; i < 16; i++)
		{
			natural[i] = impl[i];
		}
		
		// With Unity's column-vector multiplication, the model matrix applies first, then the
		// adapter, the bounds scale and finally the transform's world matrix.
		Matrix4x4 result = hierarchy * manager * adapter * natural; // result = modelMartix * live2DModel.modelMatrix

		GetLive2DModelUnity().setMatrix( result );
		
		live2DModel.draw();

		// The matrix is kept so DrawHitArea outlines hit areas in the same space as the last drawn
		// frame.
		matrixHitArea = result;
	}

	/// <summary>
	/// Each configured hit area whose ID yields a rectangle is drawn with the matrix from the last
	/// Draw; areas with no rectangle are skipped.
	/// </summary>
	public void DrawHitArea()
	{
		int num = modelSetting.GetHitAreasNum();
		for (int i = 0; i < num; i++) 
		{
			String drawID = modelSetting.GetHitAreaID(i);
			float minx=0, maxx = 0, miny = 0, maxy=0;			
			if(!getSimpleRect(drawID, out minx, out maxx, out miny, out maxy )) {
				continue;
			}
			
			HitAreaUtil.DrawRect(matrixHitArea, minx, maxx, miny, maxy);
		}
	}
	
	/// <summary>
	/// The forced-message flag is set before the pick, so a text from this motion goes through
	/// ForcePlayMessage.
	/// </summary>
	public void ForceStartRandomMotion(string name, int priority)
	{
		m_forceMessage = true;
		StartRandomMotion(name, priority);
	}
	
	/// <summary>
	/// ランダムモーションを開始
	/// </summary>
	/// <param name="name">モーションのグループ名</param>
	/// <param name="priority">優先順位</param>
	public virtual void StartRandomMotion(string name, int priority)
	{
		Log.Info("LAppModel StartRandomMotion " + name + "," + priority, Log.ERichTextColor.normal);
		// The picked number is recorded before the motion starts, so it counts as the previous
		// number even if CreateMotionName later refuses the motion.
		int no = GetStartMotionNumberRandom(name);
		
		this.beforeMotionNo = no;
		parent.m_lAppModelBeforeMotionNo = this.beforeMotionNo;
		// モーションを開始する
		StartMotion(CreateStartMotionArgument( name, no, priority ));
	}


	/// <summary>
	/// ランダムモーションに利用する番号を取得する。
	/// </summary>
	/// <param name=in_name>ランダムに実行するモーションのグループ名</param>
	/// <returns>ランダムで定めた番号を返却</returns>
	public virtual int GetStartMotionNumberRandom(string in_name)
	{
		// The motion count from the JSON is used only for groups with no fixed rule: for IDs 1 to
		// 9 those get a uniform pick from 0 to count minus 1, and 0 when the count is 0. IDs
		// outside 1 to 9 and below 10000 always get 0.
		int max = modelSetting.GetMotionNum(in_name);
		int ret = 0;

		if(charaID >= 1 && charaID <= 9)
		{
			List<int> randomList = new List<int>();
			randomList.Clear();
			
			// In ScenarioScene a stored id of 0 or more wins; otherwise Range(0,3) maps 0, 1 and 2
			// to motions 0, 3 and 4.
			if(in_name == "idle")
			{
                ret = -1;
                if (Application.loadedLevelName == "ScenarioScene")
                {
                    ret = specific_idle_id;
                }
                if (ret < 0)
                {
                    switch (UnityEngine.Random.Range(0, 3)) // 0,1,2
                    {
                        case 1:
                            {
                                ret = 3;
                                break;
                            }
                        case 2:
                            {
                                ret = 4;
                                break;
                            }
                        default:
                            {
                                ret = 0;
                                break;
                            }
                    }
                }
			}
			else if(in_name == "login")
			{
				// The current time period is used when it falls between 0 and 6, and otherwise 2
				// is used.
				ret = 2;
				int timePeriod = (int)DateTimeUtil.GetNowTimePeriodB();
				if(timePeriod >= 0 && timePeriod <= 6)
				{
					ret = timePeriod;
				}
				if(SingletonMonoBehaviour<CHTInstanceManager>.Instance.IsValueExist(SaveKey.Id.LastLoginTime) == false)
				{
					SingletonMonoBehaviour<CHTInstanceManager>.Instance.Set(SaveKey.Id.LastLoginTime,
						                                                    new CHTWrapper<string>(DateTimeUtil.GetDateDays()));
				}
				
				// Uses number 7 when more than one whole day has passed since the stored login
				// date (the server's last login, stored at the login). When none is stored, today is
				// written here, so the gap is zero and the time-of-day number is kept.
				if((DateTimeUtil.StringToDate(DateTimeUtil.GetDateDays()) - DateTimeUtil.StringToDate(SingletonMonoBehaviour<CHTInstanceManager>.Instance.Get<CHTWrapper<string>>(SaveKey.Id.LastLoginTime).value)).TotalDays > 1)
				{
					ret = 7;
				}
				
			}
			else if(in_name == "tap_body" || in_name == "wait_execute")
			{
				// Up to 16 picks are tried, stopping at the first that differs from
				// beforeMotionNo; if all 16 match it, the last pick is kept.
				for(int i = 0; i < 16; i++)
				{
					if(in_name == "wait_execute")
					{
						// wait_execute has 18 candidates: 0 to 4 always, 5 to 7 only when info,
						// event or target are enabled, 8 to 16 only on fixed calendar days between
						// 07:00 and 22:59, and 17 only on the stored birthday in those hours.
						for(int j = 0; j < 18; j++)
						{
							bool failed = false;
							switch(j)
							{
							case 5:
								if(!enableInfo)
								{
									failed = true;
								}
								break;
							case 6:
								if(!enableEvent)
								{
									failed = true;
								}
								break;
							case 7:
								if(!enableTarget)
								{
									failed = true;
								}
								break;
							case 8:
								if(!(DateTime.Now.Month == 1 && DateTime.Now.Day == 30 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 9:
								if(!(DateTime.Now.Month == 10 && DateTime.Now.Day == 30 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 10:
								if(!(DateTime.Now.Month == 8 && DateTime.Now.Day == 28 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 11:
								if(!(DateTime.Now.Month == 2 && DateTime.Now.Day == 2 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 12:
								if(!(DateTime.Now.Month == 7 && DateTime.Now.Day == 29 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 13:
								if(!(DateTime.Now.Month == 5 && DateTime.Now.Day == 5 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 14:
								if(!(DateTime.Now.Month == 12 && DateTime.Now.Day == 24 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 15:
								if(!(DateTime.Now.Month == 9 && DateTime.Now.Day == 1 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 16:
								if(!(DateTime.Now.Month == 3 && DateTime.Now.Day == 11 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 17:
								if(!(DateTime.Now.Month == birthday.Month && DateTime.Now.Day == birthday.Day && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							}
							if(!failed)
							{
								randomList.Add(j);
							}
						}
						// The list always holds 0 to 4, so indexing with Range(0, Count) cannot
						// hit an empty list.
						ret = randomList[UnityEngine.Random.Range(0, randomList.Count)];
					}
					// タップ位置選出
					else if(in_name == "tap_body")
					{
						// tap_body uses the same gates shifted down by one: 0 to 3 always, 4 to 6
						// by flag, 7 to 15 by calendar day, and 16 by birthday.
						for(int j = 0; j < 17; j++)
						{
							// Each tap_body pick marks its text as a forced message for
							// StartMotion.
							m_forceMessage = true;
							bool failed = false;
							switch(j)
							{
							case 4:
								if(!enableInfo)
								{
									failed = true;
								}
								break;
							case 5:
								if(!enableEvent)
								{
									failed = true;
								}
								break;
							case 6:
								if(!enableTarget)
								{
									failed = true;
								}
								break;
							case 7:
								if(!(DateTime.Now.Month == 1 && DateTime.Now.Day == 30 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 8:
								if(!(DateTime.Now.Month == 10 && DateTime.Now.Day == 30 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 9:
								if(!(DateTime.Now.Month == 8 && DateTime.Now.Day == 28 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 10:
								if(!(DateTime.Now.Month == 2 && DateTime.Now.Day == 2 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 11:
								if(!(DateTime.Now.Month == 7 && DateTime.Now.Day == 29 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 12:
								if(!(DateTime.Now.Month == 5 && DateTime.Now.Day == 5 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 13:
								if(!(DateTime.Now.Month == 12 && DateTime.Now.Day == 24 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 14:
								if(!(DateTime.Now.Month == 9 && DateTime.Now.Day == 1 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 15:
								if(!(DateTime.Now.Month == 3 && DateTime.Now.Day == 11 && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							case 16:
								if(!(DateTime.Now.Month == birthday.Month && DateTime.Now.Day == birthday.Day && DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 23))
								{
									failed = true;
								}
								break;
							}
							if(!failed)
							{
								randomList.Add(j);
							}
						}
						ret = randomList[UnityEngine.Random.Range(0, randomList.Count)];
					}
					
					// A pick is accepted as soon as it differs from the previous number.
					if(ret != beforeMotionNo)
					{
						break;
					}
				}
			}else
			{
				// 乱数取得
				ret = (int)(rand.NextDouble() * max);
			}
		}
		else if(charaID >= 10000)
		{
			// For mascot IDs, idle follows the mood: SLEEP gives 0, TIRED 1, NORMAL a random 2 to
			// 6, and BERSERK 7; a stored scenario id of 0 or more takes precedence in
			// ScenarioScene.
			if(in_name == "idle")
			{
                ret = -1;
                if (Application.loadedLevelName == "ScenarioScene")
                {
                    ret = specific_idle_id;
                }
                if (ret < 0)
                {
                    ret = 2;
                    switch (state)
                    {
                        case (int)State.SLEEP:
                            {
                                ret = 0;
                                break;
                            }
                        case (int)State.TIRED:
                            {
                                ret = 1;
                                break;
                            }
                        case (int)State.NORMAL:
                            {
                                ret = UnityEngine.Random.Range(0, 5) + 2;
                                break;
                            }
                        case (int)State.BERSERK:
                            {
                                ret = 7;
                                break;
                            }
                    }
                }
			}
			else if(in_name == "tap_body")
			{
				// Mascot taps also follow the mood: SLEEP gives 3, TIRED gives 4 or 6 at even
				// odds, NORMAL picks from 0, 1, 2 and 5, and BERSERK gives 7.
				ret = 2;
				switch(state)
				{
				case (int)State.SLEEP:
					ret = 3;
					break;
				case (int)State.TIRED:
					if(UnityEngine.Random.Range(0, 2) <= 0)
					{
						ret = 4;
					}
					else
					{
						ret = 6;
					}
					break;
				case (int)State.NORMAL:
					ret = 2;
					switch(UnityEngine.Random.Range(0, 4))
					{
					case 0:
						ret = 0;
						break;
					case 1:
						ret = 1;
						break;
					case 2:
						ret = 2;
						break;
					case 3:
						ret = 5;
						break;
					}
					break;
				case (int)State.BERSERK:
					ret = 7;
					break;
				}
			}
		}
		// Other groups for mascot IDs return 0.
		return ret;
	}

	/// <summary>
	/// モーションを開始
	/// </summary>
	/// <param name="group">モーションのグループ名</param>
	/// <param name="no">モーション番号</param>
	/// <param name="priority">優先順位</param>
	public void StartMotion(string group, int no, int priority)
	{
		// The three-argument factory reads the motion name, sound and text from modelSetting, and
		// may return null when the motion is refused.
		StartMotion(CreateStartMotionArgument(group, no, priority));
	}

	/// <summary>
	/// モーションを開始
	/// </summary>
	/// <param name="in_argument">CStartMotionArgumentクラス型</param>
	protected virtual void StartMotion(CHTObject in_argument)
	{
		CStandingCharacterObjectStartMotionArgument argument = (CStandingCharacterObjectStartMotionArgument)in_argument;

		// A null argument, for example from CreateMotionName refusing the request, ends the call
		// with no motion and no message.
		if(this.IsExist(argument) == false)
		{
			return;
		}

		AMotion motion = null ;

		// モーション配列内に格納されているかを確認する
		string groupNoToLoad = argument.GetMotionGroupString() + "_" + argument.GetMotionNumber() ;
		// Loaded motions are cached by group and number, for example "idle_3", so each file is
		// read from disk only once.
		if( motions.ContainsKey( groupNoToLoad ) ) 
		{
			motion = (AMotion)motions[ groupNoToLoad ] ;
		}

		// モーションがnullの場合のみ実行
		if (motion == null) 
		{
			// モーションデータをロード
			string path = Application.persistentDataPath + "/live2d/" + charaName + "/" + argument.GetMotionName() + ".bytes";
			if(File.Exists(path))
			{
				motion = loadMotion( groupNoToLoad , path );
			}
		}
		
		// When the motion cannot be loaded, the reserved priority set in CreateMotionName is reset
		// to 0, so later requests are not blocked.
		if( motion == null && ! m_notLive2D)
		{
			Debug.Log("Failed to read the motion." + argument.GetMotionName()) ;
			mainMotionManager.setReservePriority(0);
			return ;
		}
		try 
		{
			if( !m_notLive2D )
			{
				// Fade times come from the JSON entry for this group and number, looked up again
				// by the same pair used for the key.
				motion.setFadeIn(modelSetting.GetMotionFadeIn(argument.GetMotionGroupString(), argument.GetMotionNumber())); // フェードイン	
				motion.setFadeOut(modelSetting.GetMotionFadeOut(argument.GetMotionGroupString(), argument.GetMotionNumber())); // フェードアウト
			}
			
			// Voices play only outside ScenarioScene and only when the motion has a sound path.
			if(!string.IsNullOrEmpty(argument.GetMotionSoundLocalPath()) && Application.loadedLevelName != "ScenarioScene")
			{
				string voiceLocalPath = argument.GetMotionSoundLocalPath().Substring(0, argument.GetMotionSoundLocalPath().Length-11);
				voiceLocalPath += "1";
				voiceLocalPath += argument.GetMotionSoundLocalPath().Substring(argument.GetMotionSoundLocalPath().Length-10, 10);
				// The played file is the motion's sound path inside the character folder; IDs of
				// 10000 and up use the mascot voice manager, and all others use the character
				// voice manager.
				string filePath = Application.persistentDataPath + "/live2d/" + charaName + "/" + argument.GetMotionSoundLocalPath();
				
				if(10000 <= charaID)
				{
					if(this.IsExist<GameMascotVoiceManager>(SingletonMonoBehaviour<GameMascotVoiceManager>.Instance))
					{
						SingletonMonoBehaviour<GameMascotVoiceManager>.Instance.StopSound();
						SingletonMonoBehaviour<GameMascotVoiceManager>.Instance.PlaySoundFromDownloadFile(new CLoadingSoundInfromation(filePath, filePath));
					}
					else
					{
						Log.Error("マスコットボイスマネージャが見付かりません.ボイス再生をスキップします.");
					}
				}
				else
				{
					if(this.IsExist<GameCharacterVoiceManager>(SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance))
					{
						SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance.StopSound();
						SingletonMonoBehaviour<GameCharacterVoiceManager>.Instance.PlaySoundFromDownloadFile(new CLoadingSoundInfromation(filePath, filePath));
					}
					else
					{
						Log.Error("キャラクタボイスマネージャが見付かりません.ボイス再生をスキップします.");
					}
				}
			}
			// Any exception from fades, voice or the start itself is logged, and the message step
			// below still runs.
			StartMotion(motion, argument);
		}
		catch 
		{
		    Log.Info("LAppModel StartMotion Init Error", Log.ERichTextColor.normal);
		}
		
		// Texts show only in HomeScene for non-mascot IDs, and never for idle motions.
		if(Application.loadedLevelName == "HomeScene" && (charaID < 10000))
		{
			if(argument.GetMotionGroupString() != "idle")
			{
				if(!string.IsNullOrEmpty(argument.GetMotionText()))
				{
					if(m_forceMessage)
					{
							SingletonMonoBehaviour<CharacterManager>.Instance.ForcePlayMessage(argument.GetMotionText());
					}
					else
					{
							SingletonMonoBehaviour<CharacterManager>.Instance.PlayMessage(argument.GetMotionText());
					}
					
					// The force flag is cleared only when a text was actually shown, so it stays
					// set after a motion with no text.
					m_forceMessage = false;
				}
				timeWindowDisable = -1.0f;
			}
			else
			{
				timeWindowDisable = 1.0f;
			}
		}
	}

	/// <summary>
	/// モーションを開始
	/// </summary>
	/// <param name="motion">文字列指定したモーションオブジェクト</param>
	/// <param name="argument">終了通知を受けるリスナー</param>
	protected virtual void StartMotion(AMotion in_motion, CHTObject in_argument)
	{
		CStandingCharacterObjectStartMotionArgument argument = (CStandingCharacterObjectStartMotionArgument)in_argument;

		if (LAppDefine.DEBUG_LOG) {
			Debug.Log("Start motion : " + argument.GetMotionName());
		}
		
		// The priority set when the argument was built decides whether the motion manager accepts
		// this motion.
		mainMotionManager.startMotionPrio(in_motion, argument.GetMotionPriority());	// モーション再生
	}


	/// <summary>
	/// モーションを開始する際に使用するクラスCStartMotionArgumentのインスタンス作成メソッド。
	/// このメソッドはCStartMotionArgumentクラスの派生クラスがインスタンスを作成して返却する必要がある為に
	/// コードを再利用することを目的としない。
	/// </summary>
	/// <param name="in_motionGroup">モーショングループ名</param>
	/// <param name="in_motionNumber">モーションナンバー</param>
	/// <param name="in_motionPriority">開始優先順位</param>
	/// <param name="in_motionName">モーションの名前</param>
	/// <param name="in_motionSoundLocalPath">サウンドファイル</param>
	/// <param name="in_motionText">再生文字列場所</param>
	public virtual CStandingCharacterObjectStartMotionArgument CreateStartMotionArgument(string in_motionGroup, int in_motionNumber, int in_motionPriority, string in_motionName, string in_motionSoundLocalPath, string in_motionText)
	{
		// Derived classes override this overload to return their own argument type; every other
		// overload ends up here.
		return new CStandingCharacterObjectStartMotionArgument(in_motionGroup, in_motionNumber, in_motionPriority, in_motionName, in_motionSoundLocalPath, in_motionText);
	}

	/// <summary>
	/// モーションを開始する際に使用するクラスCStartMotionArgumentのインスタンス作成メソッド。
	/// </summary>
	/// <param name="in_motionGroup">モーショングループ名</param>
	/// <param name="in_motionNumber">モーションナンバー</param>
	/// <param name="in_motionPriority">開始優先順位</param>
	/// <param name="in_motionName">モーションの名前</param>
	/// <param name="in_motionSoundLocalPath">サウンドファイル</param>
	public virtual CStandingCharacterObjectStartMotionArgument CreateStartMotionArgument(string in_motionGroup, int in_motionNumber, int in_motionPriority, string in_motionName, string in_motionSoundLocalPath)
	{
		// The text is looked up from the JSON by group and number.
		return CreateStartMotionArgument(in_motionGroup, in_motionNumber, in_motionPriority, in_motionName, in_motionSoundLocalPath, CreateMotionText(in_motionGroup, in_motionNumber)); 
	}
	
	/// <summary>
	/// モーションを開始する際に使用するクラスCStartMotionArgumentのインスタンス作成メソッド。
	/// m_modelSettingにモーションボイス情報があるのなら、そこから文字列、ボイス情報を取得し、
	/// CStartMotionArgumentのインスタンスとして返却する
	/// モーションの名前が存在しない場合はnullを返す
	/// </summary>
	/// <param name="in_motionGroup">モーショングループ名</param>
	/// <param name="in_motionNumber">モーションナンバー</param>
	/// <param name="in_motionPriority">開始優先順位</param>
	/// <param name="in_motionName">モーションの名前</param>
	public virtual CStandingCharacterObjectStartMotionArgument CreateStartMotionArgument(string in_motionGroup, int in_motionNumber, int in_motionPriority, string in_motionName)
	{
		// A null or empty name, which is how CreateMotionName signals refusal, makes the whole
		// chain return null.
		if(string.IsNullOrEmpty(in_motionName))
		{
			return null;
		}

		// The voice path comes from CreateMotionSoundLocalPath, which derived classes may
		// override.
		return CreateStartMotionArgument(in_motionGroup, in_motionNumber, in_motionPriority, in_motionName, CreateMotionSoundLocalPath(in_motionGroup, in_motionNumber)); 
	}

	/// <summary>
	/// モーションを開始する際に使用するクラスCStartMotionArgumentのインスタンス作成メソッド。
	/// m_modelSettingにモーションボイス情報があるのなら、そこから文字列、ボイス情報を取得し、
	/// CStartMotionArgumentのインスタンスとして返却する
	/// </summary>
	/// <param name="in_motionGroup">モーショングループ名</param>
	/// <param name="in_motionNumber">モーションナンバー</param>
	/// <param name="in_motionPriority">開始優先順位</param>
	public virtual CStandingCharacterObjectStartMotionArgument CreateStartMotionArgument(string in_motionGroup, int in_motionNumber, int in_motionPriority)
	{
		// Building the name also reserves the motion's priority, so building an argument has side
		// effects on the motion manager.
		return CreateStartMotionArgument(in_motionGroup, in_motionNumber, in_motionPriority, CreateMotionName(in_motionGroup, in_motionNumber, in_motionPriority));
	}

	/// <summary>
	/// モーションの名前を作成する。このメソッドはモーション上書き対応するためにオーバーライド耐性を付けている
	/// </summary>
	/// <param name="in_motionGroup">モーショングループ名</param>
	/// <param name="in_motionNumber">モーションナンバー</param>
	/// <param name="in_motionPriority">開始優先順位</param>
	/// <returns>モーション名</returns>
	public virtual string CreateMotionName(string in_motionGroup, int in_motionNumber, int in_motionPriority)
	{
		string motionName = String.Empty;

		try
		{
			// If the lookup throws, for example for a number past the end of the group, motion 0
			// of the group is used instead; a throw there is not caught.
			motionName = modelSetting.GetMotionFile(in_motionGroup, in_motionNumber);
		}
		catch
		{
			// 番号が振られていない場合は番号0を再生する
			motionName = modelSetting.GetMotionFile(in_motionGroup, 0);
		}

		if(motionName == null || motionName.Equals(String.Empty))
		{
			if(LAppDefine.DEBUG_LOG) Debug.Log("Motion name is invalid");
			return null;
		}

		// Tap, lip-sync and idle-chatter motions are refused while any home input button is open.
		if(in_motionGroup == "tap_body" || in_motionGroup == "lip_synching" || in_motionGroup == "wait_execute")
		{
			if(SingletonMonoBehaviour<HomeInputManager>.Instance.currentOpeningBtn != eHomeInputBtn.None)
			{
				Log.Info("Motion canceled because Info or Menu enable", Log.ERichTextColor.normal);
				return null;
			}
		}
		
		// Priority 3, taps and lip sync always take the reservation; anything else is refused when
		// reserveMotion fails.
		if(in_motionPriority == 3 || 
			in_motionGroup == "tap_body" || in_motionGroup == "lip_synching")
		{
			mainMotionManager.setReservePriority(in_motionPriority);
		}
		else if(!mainMotionManager.reserveMotion(in_motionPriority))
		{
			if(LAppDefine.DEBUG_LOG) {
				Debug.Log("Do not play because book already playing, or playing a motion already." + motionName);
			}
			return null;
		}

		return motionName;
	}

	/// <summary>
	/// モーションの再生サウンドのローカルパスを取得する。
	/// モーションの再生サウンド情報はこのクラスのライブラリModelSettingに入っており、フォルダやファイルの制約が入っている
	/// ためにオーバーライド耐性が必要。
	/// </summary>
	/// <param name="in_group"></param>
	/// <param name="in_number"></param>
	protected virtual string CreateMotionSoundLocalPath(string in_group, int in_number)
	{
		string motionVoiceLocalPath = String.Empty;

		// The path is returned exactly as the JSON gives it; StartMotion adds the character folder
		// in front.
		motionVoiceLocalPath = modelSetting.GetMotionSound(in_group, in_number);

		return motionVoiceLocalPath;
	}
		
	/// <summary>
	/// モーションから文字列を作成する。
	/// </summary>
	/// <param name="in_group"></param>
	/// <param name="in_number"></param>
	protected virtual string CreateMotionText(string in_group, int in_number)
	{
		string motionText = String.Empty;
		
		// This may be null or empty; StartMotion then shows no message.
		motionText = modelSetting.GetMotionText(in_group, in_number);

		return motionText;
	}

	/// <summary>
	/// ボイスを再生する
	/// </summary>
	/// <param name="acVoice"></param>
	public void StartVoice(AudioClip acVoice)
	{
		// Without the proxy's AudioSource the clip is not played.
		if( asVoice == null)
		{
			Debug.Log("Live2D : AudioSource Component is NULL !");
			return;
		}

		asVoice.clip = acVoice;
		asVoice.loop = false;
		// A spatialBlend of 0 plays the voice as flat 2D sound, unaffected by distance.
		asVoice.spatialBlend = 0f;
		asVoice.Play();
	}

	/// <summary>
	/// 表情を設定する
	/// </summary>
	/// <param name="name"></param>
	public void SetExpression(string name)
	{
		// Unknown expression names are ignored silently.
		if (!expressions.ContainsKey(name)) {
			return;
		}
		
		if (LAppDefine.DEBUG_LOG) {
			Debug.Log("Setting expression : " + name);
		}
		
		AMotion motion = expressions[ name ] as AMotion;
		expressionManager.startMotion(motion, false);		// モーション再生
	}

	public void SetExpression(int no)
	{
		// The number indexes the expression names in the dictionary's key order, so it must be
		// from 0 to the count minus 1.
		String[] keys = new String[expressions.Count];
		expressions.Keys.CopyTo(keys, 0);
		SetExpression(keys[no]);
	}

	/// <summary>
	/// モデルの当たり判定をテストする
	/// 指定IDの頂点リストから矩形を計算し、座標が矩形範囲内か判定する。
	/// </summary>
	/// <param name="id">当たり判定のエリア名</param>
	/// <param name="testX">判定を行うx座標</param>
	/// <param name="testY">判定を行うy座標</param>
	public bool HitTest(string id, float testX, float testY)
	{
		// Before a model is loaded every hit test fails.
		if( modelSetting==null)
		{
			return false;
		}
			
		// 配置した当たり判定の個数を取得
		for (int i = modelSetting.GetHitAreasNum(), j=0; j<i; j++)
		{
			// The first hit area whose name matches is tested, and its ID is what the rectangle
			// test uses.
			if (id.Equals(modelSetting.GetHitAreaName(j)))
			{
				String drawID = modelSetting.GetHitAreaID(j);
				return hitTestSimple( drawID ,testX, testY);
			}
		}
		
		return false;	// 存在しない場合はfalse
	}

	public Live2DModelUnity GetLive2DModelUnity()
	{
		// This cast assumes the loaded model is a Live2DModelUnity.
		return (Live2DModelUnity)live2DModel;
	}

	public Bounds GetBounds()
	{
		return bounds;
	}
	
	public void FlickEvent(float x , float y)
	{
		if (LAppDefine.DEBUG_LOG)
		{
			Debug.Log("flick x:" + x + " y:" + y);
		}
		
		// Flicks count only on HomeScene while touch is enabled, and only on the head area.
		if( ! checkTouchEnable() )
		{
			return;
		}

		if(HitTest("head", x, y))//Draw()で作ったメッシュの位置が範囲と合っているか判定
		{
			if (LAppDefine.DEBUG_LOG)
			{
				Debug.Log("Flick face");
				
			}
			StartRandomMotion("flick_head", 2);
		}
	}
	
	/// タッチした
	public bool TapEvent(float x, float y)
	{
		if (LAppDefine.DEBUG_LOG)
			Debug.Log("tapEvent view x:" + x + " y:" + y);
		
		if( ! checkTouchEnable() )
		{
			return false;
		}
		
		// The return value reports only that touch is enabled; it is true even when neither head
		// nor body was hit.
		if(HitTest("head", x, y) || HitTest("body", x, y))
		{
			if (LAppDefine.DEBUG_LOG)
				Debug.Log("Tapped body or face");
			StartRandomMotion("tap_body", 2);
		}
		return true;
	}
	
	public void ShakeEvent()
	{
		if (LAppDefine.DEBUG_LOG)
			Debug.Log("Shake Event");
		
		if( ! checkTouchEnable() )
		{
			return;
		}

		// Priority 3 makes CreateMotionName force the reservation, so a shake can interrupt a
		// running motion.
		StartRandomMotion("shake", 3);
	}

	/**
	 * マウスに（タッチ）イベントが発生したとき
	 * @param inputPos マウスの座標 (ゲーム上の UnityEngine.Screen 座標系)
	 */
	internal void TouchesBegan(Vector3 inputPos)
	{
		// Touch tracking is passed on to the view only when the model is Live2D and touch is
		// allowed.
		if( m_notLive2D )
		{
			return;
		}
		if( ! checkTouchEnable() )
		{
			return;
		}
		
			view.TouchesBegan(inputPos);
	}

	/**
	 * マウスドラッグ（スワイプ）をしたとき
	 * @param inputPos マウスの座標 (ゲーム上の UnityEngine.Screen 座標系)
	 */
	internal void TouchesMoved(Vector3 inputPos)
	{
		if( m_notLive2D )
		{
			return;
		}
		if( ! checkTouchEnable() )
		{
			return;
		}
		
			view.TouchesMoved(inputPos);
	}
	
	/**
	 * マウスアップ（ボタンを離した、タッチ解除）
	 * @param inputPos マウスの座標 (ゲーム上の UnityEngine.Screen 座標系)
	 */
	internal void TouchesEnded(Vector3 inputPos)
	{
		if( m_notLive2D )
		{
			return;
		}
		if( ! checkTouchEnable() )
		{
			return;
		}
			view.TouchesEnded(inputPos);
	}
	
	/// <summary>
	/// Touch needs both HomeScene and CharacterManager's enable flag.
	/// </summary>
	private bool checkTouchEnable()
	{
		if(Application.loadedLevelName != "HomeScene")
		{
			return false;
		}

		// タッチ可能な状態かどうかをチェック
		if( ! SingletonMonoBehaviour<CharacterManager>.Instance.GetEnableTouch() )
		{
			return false;
		}

		return true;
	}

}
