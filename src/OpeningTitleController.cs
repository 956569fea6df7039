using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The stage's opening title on this object's Text: rank, song title and copyright.
/// </summary>
public class OpeningTitleController : MonoBehaviour
{
	/// <summary>How long the title takes to leave, in seconds.</summary>
	public float removeTime = 1f;

	/// <summary>stageRank is StageData.StageRank; its name comes from StageData.GetDegreeOfDifficulty.</summary>
	public void SetInfo(int stageRank, string songTitle, string copyright)
	{
		GetComponent<Text>().text = StageData.GetDegreeOfDifficulty() + " " + songTitle + "\n" + copyright;
	}

	/// <summary>Animates the title out, calls back, and removes it.</summary>
	public void Remove(Action onRemoved)
	{
		StartCoroutine(RemoveProcess(onRemoved));
	}

	private IEnumerator RemoveProcess(Action onRemoved)
	{
		yield return new WaitForSeconds(removeTime);
		onRemoved();
		Destroy(gameObject);
	}
}
