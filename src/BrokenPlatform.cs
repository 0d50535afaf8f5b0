/*
 * Makes a platform collapse once the player has stood on it. Contact starts a countdown in Update;
 * when it runs out, a coroutine plays the break animation, turns the static body into a falling
 * one, and later destroys the platform's parent object. With breakFirstContact off, stepping off
 * resets the countdown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class BrokenPlatform : MonoBehaviour
{
	public bool breakFirstContact = true;
	public float timeToBreak;
	public float timeToDestroy;
	/// <summary>
	/// Countdown length in seconds, copied into timer at start and on each reset.
	/// </summary>
	public float timerMax;
	private Rigidbody2D platRB;
	public Animator platfAnim;
	public float timer;
	private bool collided;

	void Start()
	{
		platRB = gameObject.GetComponent<Rigidbody2D>();
		platRB.bodyType = RigidbodyType2D.Static;
		timer = timerMax;
	}
	void Update()
	{
		if(collided)
		{
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				// Starts the fall once; the coroutine goes on while this script is disabled.
				StartCoroutine(makeItFall());
				enabled = false;
			}
		}
	}

	IEnumerator makeItFall()
	{
		platfAnim.SetTrigger("break");
		yield return new WaitForSeconds(timeToBreak);
		// Freezing X and rotation makes the platform drop straight down under gravity.
		platRB.bodyType = RigidbodyType2D.Dynamic;
		platRB.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
		platRB.gravityScale = 1;
		yield return new WaitForSeconds(timeToDestroy);
		Destroy(transform.parent.gameObject);
	}

	void OnCollisionStay2D(Collision2D coll)
	{
		if(coll.collider.tag == "Player")
		{
			collided = true;
		}		
	}

	void OnCollisionExit2D(Collision2D coll)
	{
		if(!breakFirstContact && coll.collider.tag == "Player")
		{
			collided = false;
			timer = timerMax;
		}
	}

}
