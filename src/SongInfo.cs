/*
 * Holds a song's tempo as beats per second, its beats per bar, and the list of per-beat actions.
 * Each action names its timing, lane, gesture, point value and spare float and string parameters.
 */
using System.Collections.Generic;
using UnityEngine;

public class SongInfo
{
  //何ビート毎で1秒が経過するか(=曲速)
  public float beatPerSecond;
  //一小節当たり何ビートか
  public float beatPerBar;
  //ビートリスト
  public List<OnBeatActionInfo> onBeatActionSequence = new List<OnBeatActionInfo>();

}

/*
 * ビート毎のアクション情報
 */
public class OnBeatActionInfo
{
  public float beatTiming;
  public LineEnum beatLine;
  public GestureEnum beatGesture;
  public float beatPoint;
  public float optionParamFloat1;
  public float optionParamFloat2;
  /// <summary>
  /// The option strings start empty rather than null.
  /// </summary>
  public string optionParamString1 = string.Empty;
  public string optionParamString2 = string.Empty;
}
