using UnityEngine;

/// <summary>
/// The pause dialog over the play screen: resume clears StageData.GamePauseFlag, retire raises
/// StageData.GameEndFlag; either closes the dialog. AUTO switches the debug auto play.
/// </summary>
public class PauseDialogController : MonoBehaviour
{
	public UIButton btnResume;

	public UIButton btnRetire;

	public UIButton btnAuto;

	public UILabel autoLabel;

	private void Awake()
	{
		EventDelegate.Set(btnResume.onClick, OnClickResume);
		EventDelegate.Set(btnRetire.onClick, OnClickRetire);
		EventDelegate.Set(btnAuto.onClick, OnClickAuto);
		ShowAuto();
	}

	private void OnClickResume()
	{
		StageData.GamePauseFlag = false;
		Destroy(gameObject);
	}

	private void OnClickRetire()
	{
		StageData.GameEndFlag = true;
		Destroy(gameObject);
	}

	private void OnClickAuto()
	{
		StageData.AutoModeFlag = !StageData.AutoModeFlag;
		ShowAuto();
	}

	private void ShowAuto()
	{
		autoLabel.text = StageData.AutoModeFlag ? "AUTO ON" : "AUTO OFF";
	}
}
