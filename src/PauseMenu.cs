using UnityEngine;

/// <summary>
/// Static pause flag read by StartMarge, StartScreen and player.
/// </summary>
public class PauseMenu : MonoBehaviour {

	public static bool paused;
}
