using UnityEngine;

/// <summary>
/// One of the two buttons that choose a normal play (false) or a training play (true).
/// </summary>
public class TrainingButtonData : MonoBehaviour
{
	private bool trainingFlg;
	private MusicSelectController ctrl;

	public void SetTrainingFlg(bool trainingFlg, MusicSelectController ctrl)
	{
		this.trainingFlg = trainingFlg;
		this.ctrl = ctrl;
	}

	public void OnClickTrainingButton()
	{
		ctrl.SetTraining(trainingFlg);
	}
}
