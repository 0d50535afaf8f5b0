/*
 * Walks an enemy back and forth between two points, fights the player and dies after enough spell
 * hits. Update waits out a delay while idle, then starts the leg toward point2; FixedUpdate
 * interpolates along each leg, flips the sprite at the far end and goes idle again back at point1.
 * Touching the player stops it and plays an attack, spell triggers count hits toward death, and
 * ending contact resumes the walk.
 */
using UnityEngine;

public class troll : MonoBehaviour {

	public Transform point1;
	public Transform point2;
	Vector2 vPoint1;
	Vector2 vPoint2;
	public float delay;
	public float delayMax;
	bool movingLeft;
	bool movingRight;
	bool stopped;
	float timePast;
	public float velocity;
	public float timeDifference;
	int hitCount;
	public int maxHit;

	public Animator anim;
	float xFlip;

	public BoxCollider2D bat;

	// Use this for initialization
	void Start () {
		vPoint1 = point1.position;
		vPoint2 = point2.position;
		transform.position = vPoint1;
		// A zero delay makes the first walk start on the first Update.
		delay = 0f;
		movingLeft = false;
		movingRight = false;
		stopped = false;
		hitCount = 0;
		xFlip = transform.localScale.x;

	}
	
	// Update is called once per frame
	void Update () {

		if((!(movingLeft)) && (!(movingRight)) && (!(stopped))){


			delay -= Time.deltaTime;
			// Each later wait lasts delayMax seconds, counted only while idle and not stopped.
			if(delay <= 0f){
				delay = delayMax;
				movingLeft = true;
				timePast = Time.time;
			}

		}



		
	}

	void FixedUpdate(){
		anim.SetBool ("walk", !stopped);
		if (!stopped) {
			if (movingLeft) {
				
				// Lerp clamps its factor to 0..1, so a leg takes 1 / velocity seconds: velocity
				// 0.5 reaches the end 2 seconds after timePast.
				transform.position = new Vector3 (Mathf.Lerp (vPoint1.x, vPoint2.x, velocity * (Time.time - timePast)), Mathf.Lerp (vPoint1.y, vPoint2.y, velocity * (Time.time - timePast)), transform.position.z);
				if (Mathf.Abs (transform.position.x - vPoint2.x) <= 0.01f) {
					if (Mathf.Abs (transform.position.y - vPoint2.y) <= 0.01f) {
						movingRight = true;
						movingLeft = false;
						timePast = Time.time;
						transform.localScale = new Vector3 (xFlip * -1f, transform.localScale.y, transform.localScale.z);

					}
				}
			}

			if (movingRight) {
				
				transform.position = new Vector3 (Mathf.Lerp (vPoint2.x, vPoint1.x, velocity * (Time.time - timePast)), Mathf.Lerp (vPoint2.y, vPoint1.y, velocity * (Time.time - timePast)), transform.position.z);
				if (Mathf.Abs (transform.position.x - vPoint1.x) <= 0.001f) {
					if (Mathf.Abs (transform.position.y - vPoint1.y) <= 0.01f) {
						movingRight = false;
						transform.localScale = new Vector3 (xFlip, transform.localScale.y, transform.localScale.z);
					}
				}
			}
		}

	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "spell") {
			hitCount++;
			anim.SetTrigger ("hurt");

			if (hitCount >= maxHit) {
				anim.SetTrigger ("death");
				anim.SetBool ("die", true);
				gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				bat.enabled = false;
				stopped = true;
			}
		}

	}

	void OnCollisionEnter2D(Collision2D coll){

		if(coll.gameObject.tag == "Player"){
			AttackAnim ();
			stopped = true;

			// Faces the player by mirroring the starting x scale when the player is on the
			// greater-x side.
			if (coll.collider.transform.position.x > transform.position.x) {
				transform.localScale = new Vector3 (xFlip * -1f, transform.localScale.y, transform.localScale.z);


			}

			else {
				transform.localScale = new Vector3 (xFlip, transform.localScale.y, transform.localScale.z); 
			}
		}
	}

	void AttackAnim(){
		// Skips the trigger while layer 0 already plays attack, so repeated contacts don't queue
		// attacks.
		if (!anim.GetCurrentAnimatorStateInfo (0).IsName ("attack"))
			anim.SetTrigger ("attack");
	}

	void OnCollisionStay2D(Collision2D coll){
		if(coll.gameObject.tag == "Player"){
			stopped = true;
			// Moving timePast forward by each physics step while in contact keeps the
			// interpolation factor from growing, so the walk resumes from the same place.
			timePast = timePast + Time.deltaTime;

		

		}
	}

	void OnCollisionExit2D(Collision2D coll){
		// Death disables the collider, and a dead troll stays stopped when the contact ends.
		if(coll.gameObject.tag == "Player" && gameObject.GetComponent<BoxCollider2D> ().enabled){
			stopped = false;
			if (movingLeft) {

				transform.localScale = new Vector3 (xFlip, transform.localScale.y, transform.localScale.z);
			}

			if (movingRight) {
				transform.localScale = new Vector3 (xFlip * -1f, transform.localScale.y, transform.localScale.z);
			}
		}
	}

}
