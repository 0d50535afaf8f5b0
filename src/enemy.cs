/*
 * Patrols an enemy between two points. Once delay counts down, it moves from point1 to point2 by
 * interpolating over time, then returns to point1, and then waits delayMax seconds before the next
 * trip. Touching the Player halts it, and the contact time is added to the leg's start time so the
 * motion resumes from where it stopped. It is destroyed after maxHit hits from spell-tagged
 * triggers.
 */
using UnityEngine;

public class enemy : MonoBehaviour {

    public Transform point1, point2;
    Vector2 vPoint1, vPoint2;
    public float delay;
    public float delayMax;
    private bool movingLeft;
    private bool movingRight;
    private bool stopped;
    private float timePast;
    public float velocity;
    public float timeDifference;
    int hitCount;
    public int maxHit;

    // Use this for initialization
    void Start()
    {
        // Positions are copied as structs, so moving point1 or point2 later does not change the
        // path.
        vPoint1 = point1.position;
        vPoint2 = point2.position;
        transform.position = vPoint1;
        // A delay of 0 starts the first trip on the first Update.
        delay = 0;
        movingLeft = false;
        movingRight = false;
        stopped = false;
        hitCount = 0;
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!movingLeft && !movingRight && !stopped)
        {
            delay -= Time.deltaTime;
            if (delay <= 0)
            {
                delay = delayMax;
                movingLeft = true;
                timePast = Time.time;
            }
        }
    }

    void FixedUpdate()
    {
        if (!stopped)
        {
            if (movingLeft)
            {
                // The lerp fraction is velocity times the seconds since the leg began, capped at
                // 1, so with velocity 0.5 a leg takes 2 seconds whatever its length.
                transform.position = new Vector3(Mathf.Lerp(vPoint1.x, vPoint2.x, velocity  * (Time.time - timePast)), Mathf.Lerp(vPoint1.y, vPoint2.y, velocity * (Time.time - timePast)), transform.position.z);
                if (Mathf.Abs(transform.position.x - vPoint2.x) <= 0.01f)
                {
                    if (Mathf.Abs(transform.position.y - vPoint2.y) <= 0.01f)
                    {
                        movingRight = true;
                        movingLeft = false;
                        timePast = Time.time;
                    }
                }
            }
            if (movingRight)
            {
                transform.position = new Vector3(Mathf.Lerp(vPoint2.x, vPoint1.x, velocity * (Time.time - timePast)), Mathf.Lerp(vPoint2.y, vPoint1.y, velocity * (Time.time - timePast)), transform.position.z);
                // Once back within these tolerances, both moving flags are false and Update begins
                // the wait.
                if (Mathf.Abs(transform.position.x - vPoint1.x) <= 0.001f)
                {
                    if (Mathf.Abs(transform.position.y - vPoint1.y) <= 0.01f)
                    {
                        movingRight = false;
                    }
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "spell")
        {
            hitCount++;
            if (hitCount >= maxHit)
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            stopped = true;
        }
    }
    private void OnCollisionStay2D(Collision2D coll)
    {

        if (coll.gameObject.tag == "Player")
        {
            stopped = true;
            // Moving the start time forward by each stopped step keeps the elapsed time constant,
            // so the lerp does not jump ahead when contact ends.
            timePast += Time.deltaTime;
        }
    }
    private void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "Player")
        {
            stopped = false;

        }
    }




}
