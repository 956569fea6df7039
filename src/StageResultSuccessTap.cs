/*
 * Handles a tap on the victory result screen by running a chain of optional steps, each of which
 * starts the next when done. The event message dialog comes first, then the fever animation, then
 * the fever description dialog, and last the level-up panel. Each step is skipped when its string
 * from the API response in StageResultParams is empty.
 */
using UnityEngine;

public class StageResultSuccessTap : MonoBehaviour
{
    private StageResultParams stageResultParams;
    /// <summary>
    /// Set in Start and cleared on the first accepted tap. Nothing in this class sets it again, so
    /// the chain runs at most once.
    /// </summary>
    private bool tapOKFlag;

    // Use this for initialization
    private void Start()
    {
        stageResultParams = SingletonMonoBehaviour<MemoryDataManager>.Instance.Data<StageResultParams>();

        tapOKFlag = true;
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// タップor左クリックされた
    /// </summary>
    private void OnClick()
    {
        if (!tapOKFlag)
        {
            return;
        }
        tapOKFlag = false;

        SingletonMonoBehaviour<GameSEManager>.Instance.Play("TAP_OTHER");

        string message = stageResultParams.apiResponseData.event_data.message;
        if (message != string.Empty)
        {
            message = StringUtil.ConvertNewLine(message);
            // ShowMiracleIn only runs from the OK callback, so the fever step waits until the
            // player dismisses this dialog.
            SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogOkLarge(message, delegate ()
            {
                SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
                ShowMiracleIn();
            });
        }
        else
        {
            ShowMiracleIn();
        }
    }

    /// <summary>
    /// キラキラ演出表示
    /// </summary>
    private void ShowMiracleIn()
    {
        string feverName = stageResultParams.apiResponseData.event_data.fever.fever_name;
        if (feverName != string.Empty)
        {
            UnityEngine.Object prefab = Resources.Load("Prefabs/Fever/FeverPanel");
            // The panel is parented with worldPositionStays false, so it keeps its local layout
            // under this object.
            GameObject feverPanelObject = Instantiate(prefab) as GameObject;

            feverPanelObject.transform.SetParent(gameObject.transform, false);

            FeverPanelController feverPanelController = GameObjectUtil.GetComp<FeverPanelController>(feverPanelObject);
            // The description dialog runs from the animation's completion callback, not right
            // after StartAnimation returns.
            feverPanelController.StartAnimation(feverName, delegate ()
            {
                ShowDescriptionDialog();
            });
        }
        else
        {
            ShowDescriptionDialog();
        }
    }

    /// <summary>
    /// フィーバー説明ダイアログ表示
    /// </summary>
    private void ShowDescriptionDialog()
    {
        string feverDescription = stageResultParams.apiResponseData.event_data.fever.fever_description;
        if (feverDescription != string.Empty)
        {
            feverDescription = StringUtil.ConvertNewLine(feverDescription);
            SingletonMonoBehaviour<SystemManager>.Instance.Dialog.ShowDialogOk(feverDescription, delegate ()
            {
                SingletonMonoBehaviour<SystemManager>.Instance.Dialog.Close();
                OpenLevelUpPanel();
            });
        }
        else
        {
            OpenLevelUpPanel();
        }
    }

    /// <summary>
    /// レベルアップパネルを開く
    /// </summary>
    private void OpenLevelUpPanel()
    {
        // Final step of the chain, reached on every path once the optional steps have finished.
        SingletonMonoBehaviour<PanelManager>.Instance.Open<StageResultLevelUpController>();
    }
}
