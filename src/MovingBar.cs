using UnityEngine;

public class MovingBar : MonoBehaviour {
	public float velocity;


	float timeDiff;
	// Use this for initialization
	void Start () {
		timeDiff = Random.Range(0f, 100f);
		velocity = Random.Range(0.3f, 1.3f);
	}
	
	// Update is called once per frame
	void Update () {
		// Swings between x of minus 4.2 and minus 1.2; the random offset desynchronizes bars.
		gameObject.transform.position = new Vector3(- 4.2f + Mathf.PingPong(timeDiff + velocity * Time.time, 3), transform.position.y, transform.position.z);
	}
}
