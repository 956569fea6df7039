/*
 * Builds the system dialog and the loading gauge from Resources prefabs when the singleton wakes,
 * and parents both under it. Other code reaches them through Instance.
 */
using UnityEngine;

/// <summary>
/// Holds the system dialog and the loading gauge, kept across scenes.
/// </summary>
public class SystemManager : SingletonMonoBehaviour<SystemManager>
{
	public DialogManager Dialog;

	public NowLoadingManager NowLoading;

	private void Awake()
	{
		GameObject dialog = Instantiate(Resources.Load("Prefabs/System/Dialog")) as GameObject;
		dialog.name = "Dialog";
		// Passing false keeps the prefab's local position, rotation and scale under the new
		// parent.
		dialog.transform.SetParent(transform, false);
		Dialog = dialog.GetComponent<DialogManager>();
		GameObject nowLoading = Instantiate(Resources.Load("Prefabs/System/NowLoading")) as GameObject;
		nowLoading.name = "NowLoading";
		nowLoading.transform.SetParent(transform, false);
		NowLoading = nowLoading.GetComponent<NowLoadingManager>();
	}
}
