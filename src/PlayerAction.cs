/*
 * Maps lane and gesture names to their enum values through two static lookups, which callers can
 * use without an instance of the component. Each lookup compares the input exactly, so letter case
 * matters. Any text not listed, including a null string, falls through to NONE instead of
 * throwing.
 */
using UnityEngine;

public class PlayerAction : MonoBehaviour
{

  /// <summary>
  /// Converts a two-letter lane code to LineEnum. For example, "SB" gives LineEnum.SB. "TF" has no
  /// case and gives NONE, because the T codes here stop at TE.
  /// </summary>
  public static LineEnum ConvertStringToLineEnum(string str)
  {
    LineEnum result;
    switch (str)
    {
      case "FA":
        result = LineEnum.FA;
        break;
      case "FB":
        result = LineEnum.FB;
        break;
      case "FC":
        result = LineEnum.FC;
        break;
      case "FD":
        result = LineEnum.FD;
        break;
      case "FE":
        result = LineEnum.FE;
        break;
      case "FF":
        result = LineEnum.FF;
        break;
      case "SA":
        result = LineEnum.SA;
        break;
      case "SB":
        result = LineEnum.SB;
        break;
      case "SC":
        result = LineEnum.SC;
        break;
      case "SD":
        result = LineEnum.SD;
        break;
      case "SE":
        result = LineEnum.SE;
        break;
      case "SF":
        result = LineEnum.SF;
        break;
      case "TA":
        result = LineEnum.TA;
        break;
      case "TB":
        result = LineEnum.TB;
        break;
      case "TC":
        result = LineEnum.TC;
        break;
      case "TD":
        result = LineEnum.TD;
        break;
      case "TE":
        result = LineEnum.TE;
        break;
      // NONE shares the default branch, so an explicit "NONE" and an unknown code give the same
      // result.
      case "NONE":
      default:
        result = LineEnum.NONE;
        break;
    }
    return result;
  }

  /// <summary>
  /// Converts a gesture name to GestureEnum by exact match. For example, "SWIPE_END" gives
  /// SWIPE_END, while "swipe" in lower case gives NONE.
  /// </summary>
  public static GestureEnum ConvertStringToGestureEnum(string str)
  {
    GestureEnum result;
    switch (str)
    {
      case "TAP":
        result = GestureEnum.TAP;
        break;
      case "DOWN":
        result = GestureEnum.DOWN;
        break;
      case "UP":
        result = GestureEnum.UP;
        break;
      case "PUT_START":
        result = GestureEnum.PUT_START;
        break;
      case "PUT":
        result = GestureEnum.PUT;
        break;
      case "SWIPE_START":
        result = GestureEnum.SWIPE_START;
        break;
      case "SWIPE":
        result = GestureEnum.SWIPE;
        break;
      case "SWIPE_END":
        result = GestureEnum.SWIPE_END;
        break;
      case "NONE":
      default:
        result = GestureEnum.NONE;
        break;
    }
    return result;
  }
}
