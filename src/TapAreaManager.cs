/*
 * Tracks, for nine lanes (FA-FC, SA-SC, TA-TC), which gesture the upcoming note needs. While music
 * plays, each frame asks ScoringManager for every lane's next action index and reads that action
 * from the current song's sequence. The action's gesture is written into a pending status under
 * the action's own lane. ApplyTapAreaStatus then copies the pending status into the current status
 * and resets the pending one to TAP, so a lane that gets no write in a frame falls back to TAP.
 */
using System.Collections.Generic;
using UnityEngine;

public class TapAreaManager : MonoBehaviour {

  private MusicManager musicManager;
  private ScoringManager scoringManager;

  // 次に適用するタップエリア状態と現在の状態。
  private TapAreaStatus newTapAreaStatus;
  private TapAreaStatus currentTapAreaStatus;

  private GameObject faTapArea;
  private GameObject fbTapArea;
  private GameObject fcTapArea;
  private GameObject saTapArea;
  private GameObject sbTapArea;
  private GameObject scTapArea;
  private GameObject taTapArea;
  private GameObject tbTapArea;
  private GameObject tcTapArea;

  /// <summary>
  /// Because this struct is stored in fields, member writes such as newTapAreaStatus.FA change the
  /// stored value directly; copying it into a local first would only edit the copy.
  /// </summary>
  private struct TapAreaStatus
  {
    public GestureEnum FA;
    public GestureEnum FB;
    public GestureEnum FC;
    public GestureEnum SA;
    public GestureEnum SB;
    public GestureEnum SC;
    public GestureEnum TA;
    public GestureEnum TB;
    public GestureEnum TC;
  }

  // Use this for initialization
  void Start ()
  {
    musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
    scoringManager = GameObject.Find("ScoringManager").GetComponent<ScoringManager>();

    // GameObject.Find returns null when no active object has the name, so these names must match
    // scene objects exactly.
    faTapArea = GameObject.Find("FATapArea");
    fbTapArea = GameObject.Find("FBTapArea");
    fcTapArea = GameObject.Find("FCTapArea");
    saTapArea = GameObject.Find("SATapArea");
    sbTapArea = GameObject.Find("SBTapArea");
    scTapArea = GameObject.Find("SCTapArea");
    taTapArea = GameObject.Find("TATapArea");
    tbTapArea = GameObject.Find("TBTapArea");
    tcTapArea = GameObject.Find("TCTapArea");

    newTapAreaStatus = new TapAreaStatus();
    // The pending status starts at TAP in every lane, matching the current status set below, so
    // the first apply changes only lanes given another gesture.
    ResetNewStatus();

    currentTapAreaStatus = new TapAreaStatus();
    currentTapAreaStatus.FA = GestureEnum.TAP;
    currentTapAreaStatus.FB = GestureEnum.TAP;
    currentTapAreaStatus.FC = GestureEnum.TAP;
    currentTapAreaStatus.SA = GestureEnum.TAP;
    currentTapAreaStatus.SB = GestureEnum.TAP;
    currentTapAreaStatus.SC = GestureEnum.TAP;
    currentTapAreaStatus.TA = GestureEnum.TAP;
    currentTapAreaStatus.TB = GestureEnum.TAP;
    currentTapAreaStatus.TC = GestureEnum.TAP;
  }

  // Update is called once per frame
  void Update ()
  {
    if (musicManager.IsPlaying())
    {
      SongInfo songInfo = musicManager.CurrentSongInfo;

      // 各レーンで次に処理するアクション
      List<int> nextIndexList = new List<int>();
      // The list order does not decide which lane gets written, because SetNewStatus uses each
      // action's beatLine rather than its position here.
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.FA));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.FB));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.FC));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.SA));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.SB));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.SC));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.TA));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.TB));
      nextIndexList.Add(scoringManager.GetNextPlayerActionInfoIndex(LineEnum.TC));

      for (int i = 0; i < nextIndexList.Count; i++)
      {
        // The index is used directly, so ScoringManager must return a valid index into
        // onBeatActionSequence for every lane; an out-of-range value throws.
        OnBeatActionInfo actionInfo = songInfo.onBeatActionSequence[nextIndexList[i]];
        // If two lanes' next actions share a beatLine, the later one in the list wins for that
        // lane. An action whose line is NONE or outside the nine lanes leaves the pending status
        // unchanged.
        SetNewStatus(actionInfo.beatLine, actionInfo.beatGesture);
      }
      ApplyTapAreaStatus();
    }
  }

  private void ResetNewStatus()
  {
    newTapAreaStatus.FA = GestureEnum.TAP;
    newTapAreaStatus.FB = GestureEnum.TAP;
    newTapAreaStatus.FC = GestureEnum.TAP;
    newTapAreaStatus.SA = GestureEnum.TAP;
    newTapAreaStatus.SB = GestureEnum.TAP;
    newTapAreaStatus.SC = GestureEnum.TAP;
    newTapAreaStatus.TA = GestureEnum.TAP;
    newTapAreaStatus.TB = GestureEnum.TAP;
    newTapAreaStatus.TC = GestureEnum.TAP;
  }

  /// <summary>
  /// Lines outside the nine tracked lanes, such as FD or TE, fall to default and are ignored.
  /// </summary>
  private void SetNewStatus(LineEnum actionType, GestureEnum gestureType)
  {
    switch (actionType)
    {
      case LineEnum.FA:
        newTapAreaStatus.FA = gestureType;
        break;
      case LineEnum.FB:
        newTapAreaStatus.FB = gestureType;
        break;
      case LineEnum.FC:
        newTapAreaStatus.FC = gestureType;
        break;
      case LineEnum.SA:
        newTapAreaStatus.SA = gestureType;
        break;
      case LineEnum.SB:
        newTapAreaStatus.SB = gestureType;
        break;
      case LineEnum.SC:
        newTapAreaStatus.SC = gestureType;
        break;
      case LineEnum.TA:
        newTapAreaStatus.TA = gestureType;
        break;
      case LineEnum.TB:
        newTapAreaStatus.TB = gestureType;
        break;
      case LineEnum.TC:
        newTapAreaStatus.TC = gestureType;
        break;
      case LineEnum.NONE:
      default:
        break;
    }
  }

  /// <summary>
  /// Copies each lane's pending gesture into the current status. For example, pending FA of SWIPE
  /// with current FA of TAP sets current FA to SWIPE. The reset that follows returns pending FA to
  /// TAP for the next frame unless Update writes it again.
  /// </summary>
  private void ApplyTapAreaStatus()
  {
    if (currentTapAreaStatus.FA != newTapAreaStatus.FA)
    {
      currentTapAreaStatus.FA = newTapAreaStatus.FA;
    }
    if (currentTapAreaStatus.FB != newTapAreaStatus.FB)
    {
      currentTapAreaStatus.FB = newTapAreaStatus.FB;
    }
    if (currentTapAreaStatus.FC != newTapAreaStatus.FC)
    {
      currentTapAreaStatus.FC = newTapAreaStatus.FC;
    }
    if (currentTapAreaStatus.SA != newTapAreaStatus.SA)
    {
      currentTapAreaStatus.SA = newTapAreaStatus.SA;
    }
    if (currentTapAreaStatus.SB != newTapAreaStatus.SB)
    {
      currentTapAreaStatus.SB = newTapAreaStatus.SB;
    }
    if (currentTapAreaStatus.SC != newTapAreaStatus.SC)
    {
      currentTapAreaStatus.SC = newTapAreaStatus.SC;
    }
    if (currentTapAreaStatus.TA != newTapAreaStatus.TA)
    {
      currentTapAreaStatus.TA = newTapAreaStatus.TA;
    }
    if (currentTapAreaStatus.TB != newTapAreaStatus.TB)
    {
      currentTapAreaStatus.TB = newTapAreaStatus.TB;
    }
    if (currentTapAreaStatus.TC != newTapAreaStatus.TC)
    {
      currentTapAreaStatus.TC = newTapAreaStatus.TC;
    }
    // Resetting after applying makes the pending status a per-frame scratch value, so SetNewStatus
    // must run again every frame to keep a lane off TAP.
    ResetNewStatus();
  }
}
