/*
 * Reveals a hidden enemy once: the first player entry into the trigger plays the activated
 * animation and, timeToWait seconds later, activates the enemy hidden at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class wardrobe : MonoBehaviour {
	public GameObject enemy;
	Animator anim;
	public float timeToWait;
	public bool activated;
	// Use this for initialization
	void Start () {
		activated = false;
		anim = gameObject.GetComponent<Animator> ();
		enemy.SetActive (false);

	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player" && !activated) {
			anim.SetTrigger ("activated");
			activated = true;
			StartCoroutine (ShowEnemy ());

		}
	}

	IEnumerator ShowEnemy(){
		yield return new WaitForSeconds (timeToWait);
		enemy.SetActive (true);
	}
} 
