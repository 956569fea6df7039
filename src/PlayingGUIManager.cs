using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play screen: which notes were handled, the hold effects, the judgment message, the score and
/// the HP. Hold effects are kept as plain state; the message line is this object's Text.
/// </summary>
public class PlayingGUIManager : MonoBehaviour
{
	private readonly List<int> hitList = new List<int>();

	/// <summary>Lanes whose hold effect is running.</summary>
	public List<LineEnum> downEffectLines = new List<LineEnum>();

	public string scoreMessage = string.Empty;

	private Text text;

	private void Start()
	{
		text = GetComponent<Text>();
	}

	private void Update()
	{
		if (text != null)
		{
			text.text = string.Format("{0} SCORE {1} HP {2}/{3}", scoreMessage, StageData.PartyScore, StageData.HP, StageData.MaxHP);
		}
	}

	public void CreateHitEffect(int noteIndex)
	{
	}

	/// <summary>Marks the note as handled and counts it.</summary>
	public void RythmHitEffect(int noteIndex, GestureEnum gesture)
	{
		if (hitList.Contains(noteIndex))
		{
			return;
		}
		hitList.Add(noteIndex);
		StageData.CountNote(gesture);
	}

	public void DisplayScoreMessage(JudgmentEnum judgment)
	{
		scoreMessage = judgment.ToString();
	}

	public void CreateDownEffect(LineEnum line)
	{
		downEffectLines.Add(line);
	}

	public void StopDownEffect(LineEnum line)
	{
		downEffectLines.Remove(line);
	}

	/// <summary>Removes the PUT mark shown on the lane.</summary>
	public void DeleteEffectOnImageObject(LineEnum line)
	{
	}

	public bool CheckPreviousHit(int noteIndex)
	{
		return hitList.Contains(noteIndex);
	}

	public void ClearAllListHit()
	{
		hitList.Clear();
	}
}
