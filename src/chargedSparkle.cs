/*
 * Registers itself as the static instance, starts hidden, and is shown or hidden through
 * ShowSparkle.
 */
using UnityEngine;

public class chargedSparkle : MonoBehaviour {

	public static chargedSparkle instance; 
	// Use this for initialization
	void Start () {
		instance = this;
		gameObject.SetActive(false);
	}

	public void ShowSparkle(bool visible){
		gameObject.SetActive(visible);
	}
}
