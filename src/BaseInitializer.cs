using UnityEngine;

/// <summary>
/// Starts a scene: makes sure each manager exists once, kept across scenes, and initializes it.
/// Each manager's Init runs its work only once.
/// </summary>
public class BaseInitializer : MonoBehaviour
{
	private void Awake()
	{
		IBaseManager[] managers =
		{
			SingletonMonoBehaviour<PersistentDataManager>.Instance,
			SingletonMonoBehaviour<NetworkManager>.Instance
		};
		foreach (IBaseManager manager in managers)
		{
			manager.Init();
		}
		// The scene's own panel manager, where the scene has panels.
		PanelManager panelManager = FindObjectOfType<PanelManager>();
		if (panelManager != null)
		{
			panelManager.Init();
		}
	}
}
