using UnityEngine;

/// <summary>
/// Static so Score.AddPoint can increment it, as CameraManager.speedScore is for the flyer.
/// </summary>
public class hippogriffFlight : MonoBehaviour {

	public static int speedScore;
}
