using UnityEngine;

public class HatEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Pulses x and y between 1.5 and 1.7, and each rise takes 0.4 seconds.
        transform.localScale = new Vector3(1.5f + Mathf.PingPong(Time.time * .5f, .2f), 1.5f + Mathf.PingPong(Time.time * .5f, .2f ), 1);
    }
}
