/*
 * Fills the victory result panel from the StageResultSuccessData that the controller given to Init
 * returns. Init must run before SetPanelData, because SetPanelData reads data through that
 * controller. Each rank, difficulty, full-combo and high-score badge is found by a hierarchy path
 * under "Back". A badge is hidden unless the data matches it. The judgement counts, combo and
 * scores are written as plain numbers into their labels.
 */
using UnityEngine;


/// <summary>
/// ステージリザルト（勝利時）のパネル
/// </summary>

public class StageResultSuccessPanel : BasePanel
{
    private StageResultSuccessController ctrl;

    public StageResultSuccessPanel()
    {
    }

    /// <summary>
    /// パネルの初期化
    /// </summary>
    public override void Init(BasePanelController controller)
    {
        // The cast throws if any other controller type is given, so this panel only works with
        // StageResultSuccessController.
        ctrl = (StageResultSuccessController)controller;
    }

    public void SetPanelData()
    {
        // SetPanelData only deactivates objects and never reactivates them, so a badge hidden by
        // an earlier call stays hidden when later data would show it.
        StageResultSuccessData data = ctrl.GetData();

        // カチューシャランクのスプライト表示
        GameObject dRankObj = GameObjectUtil.GetChild(gameObject, "Back/StageClearHeader/DRank", true);
        // ClearRank 0 to 4 keeps exactly one of D, C, B, A or S visible. For example, 3 leaves
        // only ARank active.
        if (data.ClearRank != 0)
        {
            dRankObj.SetActive(false);
        }
        GameObject cRankObj = GameObjectUtil.GetChild(gameObject, "Back/StageClearHeader/CRank", true);
        if (data.ClearRank != 1)
        {
            cRankObj.SetActive(false);
        }
        GameObject bRankObj = GameObjectUtil.GetChild(gameObject, "Back/StageClearHeader/BRank", true);
        if (data.ClearRank != 2)
        {
            bRankObj.SetActive(false);
        }
        GameObject aRankObj = GameObjectUtil.GetChild(gameObject, "Back/StageClearHeader/ARank", true);
        if (data.ClearRank != 3)
        {
            aRankObj.SetActive(false);
        }
        GameObject sRankObj = GameObjectUtil.GetChild(gameObject, "Back/StageClearHeader/SRank", true);
        if (data.ClearRank != 4)
        {
            sRankObj.SetActive(false);
        }
        GameObject ssRankObj = GameObjectUtil.GetChild(gameObject, "Back/StageClearHeader/SSRank", true);
        // SS is the only badge checked with a range: any ClearRank of 5 or more keeps it. A
        // negative rank hides every rank badge.
        if (data.ClearRank < 5)
        {
            ssRankObj.SetActive(false);
        }

        // 楽曲名と難易度
        GameObject stageNameObj = GameObjectUtil.GetChild(gameObject, "Back/StageNameBack/StageNameLabel", true);
        UILabel stageNameLabel = GameObjectUtil.GetComp<UILabel>(stageNameObj);
        stageNameLabel.text = data.StageName;

        GameObject easyDifObj = GameObjectUtil.GetChild(gameObject, "Back/StageNameBack/StageDifficultyEasy", true);
        // StageRank 1 to 4 keeps Easy, Normal, Hard or Extra in turn. Any other value, including
        // 0, hides all four.
        if (data.StageRank != 1)
        {
            easyDifObj.SetActive(false);
        }
        GameObject normalDifObj = GameObjectUtil.GetChild(gameObject, "Back/StageNameBack/StageDifficultyNormal", true);
        if (data.StageRank != 2)
        {
            normalDifObj.SetActive(false);
        }
        GameObject hardDifObj = GameObjectUtil.GetChild(gameObject, "Back/StageNameBack/StageDifficultyHard", true);
        if (data.StageRank != 3)
        {
            hardDifObj.SetActive(false);
        }
        GameObject extraDifObj = GameObjectUtil.GetChild(gameObject, "Back/StageNameBack/StageDifficultyExtra", true);
        if (data.StageRank != 4)
        {
            extraDifObj.SetActive(false);
        }


        // フルコンボ
        GameObject fullcomboObj = GameObjectUtil.GetChild(gameObject, "Back/FullCombo", true);
        if (!data.FullComboFlag)
        {
            fullcomboObj.SetActive(false);
        }


        // 各評価の数
        GameObject elegantObj = GameObjectUtil.GetChild(gameObject, "Back/ElegantLabel", true);
        UILabel elegantLabel = GameObjectUtil.GetComp<UILabel>(elegantObj);
        elegantLabel.text = data.ElegantNum.ToString();

        GameObject goodObj = GameObjectUtil.GetChild(gameObject, "Back/GoodLabel", true);
        UILabel goodLabel = GameObjectUtil.GetComp<UILabel>(goodObj);
        goodLabel.text = data.GoodNum.ToString();

        GameObject badObj = GameObjectUtil.GetChild(gameObject, "Back/BadLabel", true);
        UILabel badLabel = GameObjectUtil.GetComp<UILabel>(badObj);
        badLabel.text = data.BadNum.ToString();

        GameObject missObj = GameObjectUtil.GetChild(gameObject, "Back/MissLabel", true);
        UILabel missLabel = GameObjectUtil.GetComp<UILabel>(missObj);
        missLabel.text = data.MissNum.ToString();


        // コンボ数 総得点
        GameObject comboObj = GameObjectUtil.GetChild(gameObject, "Back/ComboLabel", true);
        UILabel comboLabel = GameObjectUtil.GetComp<UILabel>(comboObj);
        comboLabel.text = data.ComboNum.ToString();

        // ハイスコア
        GameObject highScoreObj = GameObjectUtil.GetChild(gameObject, "Back/HighScore", true);
        // The high-score badge depends only on the flag. The HighScoreLabel below is filled
        // whether or not the flag is set.
        if (!data.HighScoreFlag)
        {
            highScoreObj.SetActive(false);
        }
        GameObject totalScorelabelObj = GameObjectUtil.GetChild(gameObject, "Back/TotalScoreLabel", true);
        UILabel totalScoreLabel = GameObjectUtil.GetComp<UILabel>(totalScorelabelObj);
        totalScoreLabel.text = data.Score.ToString();

        GameObject highScorelabelObj = GameObjectUtil.GetChild(gameObject, "Back/HighScoreLabel", true);
        UILabel highScoreLabel = GameObjectUtil.GetComp<UILabel>(highScorelabelObj);
        highScoreLabel.text = data.HighScore.ToString();
    }
}
