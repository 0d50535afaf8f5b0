/*
 * Returns a bar to the pool on the GameManager-tagged object when it leaves the killer collider or
 * falls 1.5 camera half-heights below the camera centre. Respawn instead lifts the bar 12 units
 * and picks a random x.
 */
using UnityEngine;

public class newBars : MonoBehaviour {
	public ObjectPool pool;
	// Use this for initialization
	void Start () {
		pool = GameObject.FindGameObjectWithTag("GameManager").GetComponent<ObjectPool>();
	}
	
	void OnTriggerExit2D(Collider2D collider) {
		if (collider.tag == "killerCollider"){
			pool.ReleaseObject(gameObject);
		}
	}

	void Update () {
		if(transform.position.y < Camera.main.transform.position.y - Camera.main.orthographicSize* 1.5f){
			Release();
		}

	}

	public void Release()
	{
		pool.ReleaseObject(gameObject);
	}

	public void Respawn(){
		Vector3 posiBar = transform.position;
		posiBar.y = posiBar.y + 12f;
		posiBar.x = Random.Range(-3.2f, -1.4f);
		transform.position = posiBar;
	}
}
