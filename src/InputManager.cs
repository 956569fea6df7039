using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns presses on the nine tap areas into this frame's lane actions, timed by the song's beat: a
/// press is a TAP, a release on the pressed lane an UP, and a release on another lane a SWIPE there.
/// It must update before the scoring, which reads LastActionInfoList.
/// </summary>
public class InputManager : MonoBehaviour
{
	private static readonly string[] tapAreaLines = { "FA", "FB", "FC", "SA", "SB", "SC", "TA", "TB", "TC" };

	private MusicManager musicManager;

	private List<OnBeatActionInfo> pendingActionInfoList = new List<OnBeatActionInfo>();

	private LineEnum pressedLine = LineEnum.NONE;

	/// <summary>The actions made since the last frame; never null.</summary>
	public List<OnBeatActionInfo> LastActionInfoList { get; private set; }

	private void Awake()
	{
		LastActionInfoList = new List<OnBeatActionInfo>();
	}

	private void Start()
	{
		musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		foreach (string line in tapAreaLines)
		{
			UIEventListener.Get(GameObject.Find(line + "TapArea")).onPress = OnPressTapArea;
		}
	}

	private void Update()
	{
		LastActionInfoList = pendingActionInfoList;
		pendingActionInfoList = new List<OnBeatActionInfo>();
	}

	private void OnPressTapArea(GameObject tapArea, bool isPressed)
	{
		LineEnum line = PlayerAction.ConvertStringToLineEnum(tapArea.name.Substring(0, 2));
		GestureEnum gesture = GestureEnum.TAP;
		if (isPressed)
		{
			pressedLine = line;
		}
		else
		{
			gesture = (pressedLine == line || pressedLine == LineEnum.NONE) ? GestureEnum.UP : GestureEnum.SWIPE;
			pressedLine = LineEnum.NONE;
		}
		OnBeatActionInfo actionInfo = new OnBeatActionInfo();
		actionInfo.beatTiming = musicManager.BeatCountFromStart;
		actionInfo.beatLine = line;
		actionInfo.beatGesture = gesture;
		pendingActionInfoList.Add(actionInfo);
	}
}
