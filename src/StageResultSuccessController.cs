/// <summary>
/// The result scene's panel: shows the saved result and stage end when the scene starts, and
/// hands both to the result taps through StageResultParams.
/// </summary>
public class StageResultSuccessController : BasePanelController
{
	private StageResultSuccessData data;

	public StageResultSuccessData GetData()
	{
		return data;
	}

	private void Start()
	{
		Open();
	}

	protected override void Init()
	{
		PersistentDataManager persistent = SingletonMonoBehaviour<PersistentDataManager>.Instance;
		StageResultParams param = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageResultParams>();
		param.rhythmSceneData = persistent.Load<ResultData>(SaveKey.Id.StageResult.ToString());
		param.apiResponseData = persistent.Load<StageEnd>(SaveKey.Id.StageEnd.ToString());
		ResultData result = param.rhythmSceneData;
		StageEnd stageEnd = param.apiResponseData;

		data = new StageResultSuccessData();
		// user_rank counts the stage's rank borders that the score reached.
		data.ClearRank = stageEnd.user_rank;
		data.StageName = result.stageName;
		data.StageRank = result.stageRank;
		data.FullComboFlag = result.fullComboFlag != 0;
		data.ElegantNum = result.elegantCount;
		data.GoodNum = result.goodCount;
		data.BadNum = result.badCount;
		data.MissNum = result.missCount;
		data.ComboNum = result.maxCombo;
		data.Score = result.partyScore;
		data.HighScore = stageEnd.user_stage.high_score;
		data.HighScoreFlag = result.partyScore >= stageEnd.user_stage.high_score;

		StageResultSuccessPanel panel = GameObjectUtil.GetComp<StageResultSuccessPanel>(gameObject);
		panel.Init(this);
		panel.SetPanelData();
	}
}
