/*
 * Registers a static instance and hides itself; ChargedSpell toggles the active area's sprite and
 * the sparkle together.
 */
using UnityEngine;

public class chargedButton : MonoBehaviour {

	public static chargedButton instance;
	// Use this for initialization
	void Start () {
		instance = this;
		gameObject.SetActive(false);
	}

	
	public void ChargedSpell(bool visible){
		boxArea.instance.AreaVisible(visible);
		chargedSparkle.instance.ShowSparkle(visible);
	}
	
}
