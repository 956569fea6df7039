using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The play screen: which notes were handled, their effects, the lane lines, the judgment message,
/// the score and the HP. Effects are kept as plain state; the message line is this object's Text.
/// </summary>
public class PlayingGUIManager : MonoBehaviour
{
	private readonly List<int> hitList = new List<int>();

	/// <summary>Hit effects made so far.</summary>
	public int hitEffectCount;

	/// <summary>Lanes whose hold effect is running.</summary>
	public List<LineEnum> downEffectLines = new List<LineEnum>();

	/// <summary>The last lane line drawn, as lane and gesture.</summary>
	public string lastLine = string.Empty;

	/// <summary>Lanes showing a PUT mark, from its PUT_START until the PUT is set or passes.</summary>
	public List<LineEnum> putMarkLines = new List<LineEnum>();

	public string scoreMessage = string.Empty;

	private Text text;

	private MusicManager musicManager;

	private void Start()
	{
		text = GetComponent<Text>();
		musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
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
		hitEffectCount++;
	}

	/// <summary>Draws the lane line of a handled note and marks the note as handled.</summary>
	public void RythmHitEffect(int noteIndex, GestureEnum gesture)
	{
		if (hitList.Contains(noteIndex))
		{
			return;
		}
		hitList.Add(noteIndex);
		StageData.CountNote(gesture);
		LineEnum line = musicManager.CurrentSongInfo.onBeatActionSequence[noteIndex].beatLine;
		lastLine = line + " " + gesture;
		if (gesture == GestureEnum.PUT_START)
		{
			putMarkLines.Add(line);
		}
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
		putMarkLines.Remove(line);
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
