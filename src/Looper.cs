/*
 * Wraps scenery sideways. Start gives every towers-tagged object a random height. Each tagged
 * collider entering this trigger is moved ahead in x by a multiple of its own width, and towers
 * also get a new random height.
 */
using UnityEngine;

public class Looper : MonoBehaviour {
	int numBGPanels = 4;
	float pipeMax = -8.6f;
	float pipeMin = -16.1f;

	// Use this for initialization
	void Start () {
		GameObject[] towers = GameObject.FindGameObjectsWithTag("towers");
		foreach(GameObject tower in towers)
		{
			Vector3 pips = tower.transform.position;
			pips.y = Random.Range(pipeMin, pipeMax);
			tower.transform.position = pips;
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {

		float widthOfBGObject = ((BoxCollider2D)collider).size.x;
		Vector3 pos = collider.transform.position;

		if(collider.tag == "towers"){
			pos.x += widthOfBGObject * 9;
			pos.y = Random.Range(pipeMin, pipeMax);
		}
		if(collider.tag == "sky"){
			// With four panels, this moves a sky panel 17.84 of its widths ahead.
			pos.x += widthOfBGObject * numBGPanels * 4.46f;
		}
		if(collider.tag == "tile") {
			pos.x += widthOfBGObject * 8 - widthOfBGObject * 0.14f;
		}
		collider.transform.position = pos;
	}
}
