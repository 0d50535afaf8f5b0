/*
 * Lets the player drag an object with the mouse inside the active boxArea. While the static
 * charged flag is set, the body may move on both axes, and during a drag FixedUpdate moves it to
 * the clamped cursor; otherwise X is frozen. Update also clamps its position to the area's bounds,
 * but only when boxArea.instance is the boxArea found under this object's grandparent.
 */
using UnityEngine;

public class Draggable : MonoBehaviour {

	bool drag;

	Vector3 posit;
	Rigidbody2D dragRB;
	Vector2 direction;
	Vector3 velocity;

	/// <summary>
	/// Shared by every Draggable and reset to false by each one's Start.
	/// </summary>
	public static bool charged;
	Vector3 boxPosition;

	// Use this for initialization
	void Start () {
		dragRB = gameObject.GetComponent<Rigidbody2D>();
		charged = false;
	}

	void FixedUpdate () {
		if(charged)
		{
			dragRB.constraints = RigidbodyConstraints2D.FreezeRotation;
			if(drag)
			{
				FollowMouse();
			}
		}
		else{
			dragRB.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(boxArea.instance == transform.parent.parent.GetComponentInChildren<boxArea>())
		{
			boxPosition.x = Mathf.Clamp(transform.position.x, boxArea.instance.xMin, boxArea.instance.xMax);
			boxPosition.y = Mathf.Clamp(transform.position.y, boxArea.instance.yMin, boxArea.instance.yMax);
			boxPosition.z = transform.position.z;
			this.transform.position = boxPosition;
		}
	}


	
	public void OnMouseDown() 
	{
		drag = true;
	}
	
	public void OnMouseUp() 
	{
		drag = false;
	}

	public void FollowMouse()
	{
		if(boxArea.instance == transform.parent.parent.GetComponentInChildren<boxArea>())
		{
			posit = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			posit.z = transform.position.z;
			posit.x = Mathf.Clamp(posit.x, boxArea.instance.xMin, boxArea.instance.xMax);
			posit.y = Mathf.Clamp(posit.y, boxArea.instance.yMin, boxArea.instance.yMax);
			dragRB.MovePosition(new Vector2(posit.x, posit.y));
		}
	}
}
