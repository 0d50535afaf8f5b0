using UnityEngine;
using UnityEngine.EventSystems;

public class StartMarge : MonoBehaviour {
	private bool paused;

	// Use this for initialization
	void Start () {
		// The game waits for a first tap not on UI before time starts.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		paused = PauseMenu.paused;
		if (!paused && Time.timeScale == 0 && Input.GetMouseButtonDown(0)){
			if (EventSystem.current.IsPointerOverGameObject()){
				return;
			}
			Time.timeScale = 1;
		}
	}
}
