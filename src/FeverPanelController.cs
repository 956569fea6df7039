using System.Collections;
using UnityEngine;

/// <summary>
/// The fever effect of the result: shows the fever's name for a while, then goes away and calls
/// back.
/// </summary>
public class FeverPanelController : MonoBehaviour
{
	private const float DURATION = 2f;

	public UILabel feverNameLabel;

	public void StartAnimation(string feverName, Callback onFinished)
	{
		feverNameLabel.text = feverName;
		StartCoroutine(Animation(onFinished));
	}

	private IEnumerator Animation(Callback onFinished)
	{
		yield return new WaitForSeconds(DURATION);
		Destroy(gameObject);
		onFinished();
	}
}
