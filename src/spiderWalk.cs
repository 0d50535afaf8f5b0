/*
 * Patrols from point1 to point2 and back in straight lines, then waits delayMax seconds before the
 * next round. delay starts at zero, so the first round begins on the first Update. Touching the
 * player pauses the walk and plays an attack, and ending the contact resumes it, facing along the
 * current leg. Trigger hits from objects tagged "spell" count toward maxHit; at that count the
 * spider dies, loses its box collider and stays stopped. FixedUpdate moves the spider, while
 * Update only runs the wait when neither leg is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class spiderWalk : MonoBehaviour {

	public Transform point1;
	public Transform point2;
	private Vector2 vPoint1;
	private Vector2 vPoint2;
    public float delay;
	public float delayMax;
	private bool movingLeft;
	private bool movingRight;
    private bool stopped;
    
	private float timePast;
	public float velocity;
    public float timeDifference;

    private int hitCount;
    public int maxHit;
    public Animator anim;
    /// <summary>
    /// xFlip stores the starting horizontal scale. The outward leg uses it and the return leg uses
    /// its negative.
    /// </summary>
    private float xFlip;

	void Start () {
		vPoint1 = point1.position;
		vPoint2 = point2.position;
		transform.position = vPoint1;
		delay = 0;
		movingLeft = false;
		movingRight = false;
        stopped = false;
        hitCount = 0;
        xFlip = transform.localScale.x;
	}
	
	void Update () {
		if(!movingLeft && !movingRight && !stopped)
		{
			delay -= Time.deltaTime;
			if(delay <= 0)
			{
				delay = delayMax;
				movingLeft = true;
				timePast = Time.time;
			}
		}
	}

	void FixedUpdate()
	{
        if(!stopped){
            if(movingLeft)
            {
                // Both axes use the same factor, which reaches 1 after 1/velocity seconds, so the
                // leg ends exactly at point2.
                transform.position = new Vector3 (Mathf.Lerp(vPoint1.x, vPoint2.x, velocity*(Time.time-timePast)),Mathf.Lerp(vPoint1.y, vPoint2.y, velocity*(Time.time-timePast)), transform.position.z);
                if(Mathf.Abs(transform.position.x - vPoint2.x) <= 0.01f)
                {
                    if(Mathf.Abs(transform.position.y - vPoint2.y) <= 0.01f)
                    {
                        movingRight = true;
                        movingLeft = false;
                        timePast = Time.time;
                        transform.localScale = new Vector3(xFlip * -1, transform.localScale.y, transform.localScale.z);
                    }
                }
            }
            if(movingRight)
            {
                transform.position = new Vector3 (Mathf.Lerp(vPoint2.x, vPoint1.x, velocity*(Time.time-timePast)),Mathf.Lerp(vPoint2.y, vPoint1.y, velocity*(Time.time-timePast)), transform.position.z);
                if(Mathf.Abs(transform.position.x - vPoint1.x) <= 0.001f)
                {
                    if(Mathf.Abs(transform.position.y - vPoint1.y) <= 0.01f)
                    {

                        movingRight = false;
                        transform.localScale = new Vector3(xFlip, transform.localScale.y, transform.localScale.z);
                    }
                }
            }
        }
			
	}
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "spell")
        {
            hitCount++;
            anim.SetTrigger("hurt"); // hit animation
            if(hitCount >= maxHit)
            {
                anim.SetTrigger("die");
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                stopped = true;
            }
        }
    }

	
    private void OnCollisionEnter2D(Collision2D coll) // collision com Player
    {
        if(coll.gameObject.tag == "Player")
        {
            anim.SetTrigger("attack");
            stopped = true;
            // The sprite turns toward the player from either side, whatever leg it was on.
            if(coll.collider.transform.position.x > transform.position.x)
            {
                transform.localScale = new Vector3(xFlip, transform.localScale.y, transform.localScale.z);
                // garante a direção da sprite
            }
            else
            {
                transform.localScale = new Vector3(xFlip * -1, transform.localScale.y, transform.localScale.z);
                
            }
        }
    }
    private void OnCollisionStay2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            anim.SetTrigger("attack");
            stopped = true;
            // Inside physics callbacks Time.deltaTime is the fixed step. Moving timePast forward
            // by it on each contact step keeps the Lerp factor still, so the spider later resumes
            // where it stopped instead of jumping ahead.
            timePast += Time.deltaTime;
        }
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        // Death disables the collider, and a dead spider stays stopped when the contact ends.
        if(coll.gameObject.tag == "Player" && gameObject.GetComponent<BoxCollider2D>().enabled)
        {
            // Walking resumes, and the sprite is turned back to face along the leg in progress.
            stopped = false;
            if(movingLeft){
                transform.localScale = new Vector3(xFlip, transform.localScale.y, transform.localScale.z);
            }
            if(movingRight)
            {
                transform.localScale = new Vector3(xFlip * -1, transform.localScale.y, transform.localScale.z);
            }
        }
    }
}
