/*
 * Moves a background tile up by three scaled collider heights, less 1%, when it leaves the killer
 * collider. Sky tiles also slowly tint from white toward a darker colour, reaching it after 200
 * seconds of level time.
 */
using UnityEngine;

public class Invisible : MonoBehaviour {
	private SpriteRenderer sprit;
	// Use this for initialization
	void Start () {
		sprit = GetComponent<SpriteRenderer>();
	}
	

	void OnTriggerExit2D(Collider2D collider) {
		if (collider.tag == "killerCollider"){
			Vector3 posi= transform.position;
			posi.y = posi.y + 3* transform.localScale.y * 0.99f * GetComponent<BoxCollider2D>().size.y;
			transform.position = posi;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(tag == "sky")
		{
			sprit.color = Color.Lerp(Color.white, new Color32(77, 78, 148, 255), Time.timeSinceLevelLoad * 0.005f);
		}
	}
}
