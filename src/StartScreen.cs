using UnityEngine;
using UnityEngine.EventSystems;

public class StartScreen : MonoBehaviour {
	private bool paused;

	// Use this for initialization
	void Start () {
		GetComponent<SpriteRenderer>().enabled = true;
		// Freezes the game until the first tap; the sprite shows the start screen meanwhile.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		paused = PauseMenu.paused;
		if (!paused && Time.timeScale == 0 && Input.GetMouseButtonDown(0)){
			// A tap on a UI element, such as the pause button, does not start the game.
			if (EventSystem.current.IsPointerOverGameObject()){
				return;
			}
			Time.timeScale = 1;
			GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
