/*
 * Moves a rigidbody platform back and forth along the line from low to high. Update flips the
 * direction when y reaches either end, and FixedUpdate sets the velocity along that line.
 */
using UnityEngine;

public class movingPlatform : MonoBehaviour {
    public Transform low;
    public Transform high;
    bool up;
    Rigidbody2D platformRB;
    public float velocity;

    // Use this for initialization
    void Start () {
        gameObject.transform.position = low.position;
        up = true;
        platformRB = gameObject.GetComponent<Rigidbody2D>();
    }
	
	// Update is called once per frame
	void Update () {

        if(gameObject.transform.position.y <= low.position.y)
        {
            up = true;
        }
        if (gameObject.transform.position.y >= high.position.y)
        {
            up = false;
        }
	}

    void FixedUpdate()
    {
        if (up)
        {
            // Normalizing makes the speed equal velocity whatever the distance between the ends.
            platformRB.velocity = Vector3.Normalize(high.position - low.position) * velocity;
 
        }
        else
        {
            platformRB.velocity = Vector3.Normalize(low.position - high.position) * velocity;
        }
    }
}
