using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rocks the star between 0 and -20 degrees; 50 degrees per second means one swing takes 0.4 s.
/// </summary>
public class MovingStar : MonoBehaviour {

	
	// Update is called once per frame
	void Update () {

        transform.rotation = Quaternion.Euler(new Vector3(0, 0, -Mathf.PingPong(50*Time.time, 20)));
	}
}
