/*
 * Gathers scene names, fade timings and colors as public constants and static fields, with no
 * methods or per-instance state.
 */
using UnityEngine;

public sealed class SharedData : MonoBehaviour
{
  public const string SCENENAME_GAME     = "Game";
  public const string SCENENAME_REGISTER = "Register";
  public const float  FADE_DURATION      = 2.0f;
  public const float  FADE_DELAY         = 0.25f;

  /// <summary>
  /// These are static but not readonly, so any code can reassign these shared colors at runtime.
  /// </summary>
  public static Color NAVY_BLUE  = new Color(.274f, .301f, .364f);
  public static Color ORANGE     = new Color(.894f, .529f, 0);
  public static Color GREEN      = new Color(.18f, .749f, 0);
  /// <summary>
  /// These are hex strings rather than Color values, so they must be parsed before use as colors.
  /// </summary>
  public const string lessLightGreen = "#2FA84F";
  public const string lightGreen = "#2EBF00";
  public static Color FADE_COLOR = Color.black;
}
