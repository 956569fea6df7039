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

	public void SetInfo(int stageRank, string songTitle, string copyright)
	{
		GetComponent<Text>().text = StageRankName(stageRank) + " " + songTitle + "\n" + copyright;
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

	private static string StageRankName(int stageRank)
	{
		string[] names = { "EASY", "NORMAL", "HARD", "EXTRA" };
		return stageRank >= 1 && stageRank <= names.Length ? names[stageRank - 1] : string.Empty;
	}
}
