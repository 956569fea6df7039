using UnityEngine;

/// <summary>
/// The title screen: readies its buttons when the scene starts.
/// </summary>
public class TitleController : MonoBehaviour
{
	private TitleInputHandler inputHandler;

	private void Start()
	{
		inputHandler = GetComponent<TitleInputHandler>();
		inputHandler.Init();
		inputHandler.EnableButtonInTitle(true);
	}
}
