using UnityEngine;

/// <summary>
/// Holds the system dialog, kept across scenes.
/// </summary>
public class SystemManager : SingletonMonoBehaviour<SystemManager>
{
	public DialogManager Dialog;

	private void Awake()
	{
		GameObject dialog = Instantiate(Resources.Load("Prefabs/System/Dialog")) as GameObject;
		dialog.name = "Dialog";
		dialog.transform.SetParent(transform, false);
		Dialog = dialog.GetComponent<DialogManager>();
	}
}
