/*
 * Feeds the shared PlatformerPlayer.horizontal input from an on-screen button: while pressed it
 * writes its own horizontal value every frame, and release sets the input back to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonP : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

	public bool isPressed;
	public float horizontal;
	void Start () {
		isPressed = false;
	}
	
	void Update () {
		if(!isPressed)
			return;

		PlatformerPlayer.horizontal = horizontal;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		isPressed = true;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		isPressed = false;
		PlatformerPlayer.horizontal = 0;
	}
}
