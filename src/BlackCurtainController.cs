using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The black curtain over the play screen, an Image on this object that fades out to open.
/// </summary>
public class BlackCurtainController : MonoBehaviour
{
	/// <summary>How long the curtain takes to open, in seconds.</summary>
	public float openTime = 0.5f;

	public void OpenCurtain()
	{
		StartCoroutine(Open());
	}

	private IEnumerator Open()
	{
		Image curtain = GetComponent<Image>();
		for (float t = 0f; t < openTime; t += Time.deltaTime)
		{
			curtain.color = new Color(0f, 0f, 0f, 1f - t / openTime);
			yield return null;
		}
		gameObject.SetActive(false);
	}
}
