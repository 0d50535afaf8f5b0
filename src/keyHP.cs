/*
 * Key pickup that keeps its portal hidden until collected. Player contact shows the portal, plays
 * keyClip and hides the key, while Update bobs the key vertically.
 */
using UnityEngine;

public class keyHP : MonoBehaviour {
    public GameObject portal;
    public float distance;
    public float vel;
    float initY;
    public AudioClip keyClip;

    // Use this for initialization
    void Start () {
        portal.SetActive(false);
        initY = transform.position.y;
	}
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            portal.SetActive(true);
            SoundManager.instance.PlaySingleC(keyClip);
            gameObject.SetActive(false);
            
        }
    }

    // Update is called once per frame
    void Update () {
        // PingPong(Time.time, distance) swings between 0 and distance, scaled by vel: distance 1
        // with vel 0.5 bobs 0.5 units above initY.
        transform.position = new Vector3(transform.position.x, initY + vel * Mathf.PingPong(Time.time, distance), transform.position.z);
	}
}
