/*
 * Swings a bar back and forth between min and max with PingPong, at a speed picked at random
 * between 0.6 and 1.3 times velocity; a velocity of zero leaves it in place.
 */
using UnityEngine;

public class RangeBar : MonoBehaviour {
	public float min;
	public float max;
	public float velocity;
	public float timeDiff;
	float realVel;
	
	void Start () {
		timeDiff = Random.Range(0f, 1f);
		realVel = Random.Range(0.6f * velocity, 1.3f * velocity);
	}
	
	// Update is called once per frame
	void Update () {
		if(velocity != 0)
		{
			gameObject.transform.position = new Vector3(min + Mathf.PingPong(timeDiff + realVel * Time.time, max - min), transform.position.y, transform.position.z);
		}
	}
}
