/*
 * Marks a rectangular zone where Draggable objects may move. Start computes the zone's world
 * bounds from its collider, hides its sprite and stores its colour, and Update keeps pulsing that
 * colour. When the player enters, this zone becomes the static instance and the chargedButton
 * object is shown; leaving hides the button but keeps instance.
 */
using UnityEngine;

public class boxArea : MonoBehaviour {

	public BoxCollider2D box;
	public static boxArea instance;

	public float xMin;
	public float xMax;
	public float yMin;
	public float yMax;

	private SpriteRenderer area;
	Color initialColor;
	// Use this for initialization
	void Start () {
		box = gameObject.GetComponent<BoxCollider2D>();
		GetBoxCorners();
		area = gameObject.GetComponent<SpriteRenderer>();
		area.enabled = false;
		initialColor = area.color;
	}
	
	// Update is called once per frame
	void Update () {
		area.color =Color32.Lerp(initialColor, new Color32(201, 205, 240, 20), Mathf.PingPong(Time.time * 0.5f, 1));
	}

	void GetBoxCorners()
    {
		var b = box.transform;
		
		Vector3 center = b.TransformPoint (0,0,0);
		// Half-size in world units is collider size times local scale, halved: a 2 by 1 box at
		// scale 3 gives extents 3 and 1.5.
		var extents = new Vector2(box.size.x * b.localScale.x * 0.5f, box.size.y * b.localScale.y * 0.5f);
		
		xMin = center.x - extents.x;
		xMax = center.x + extents.x;
		yMin = center.y - extents.y;
		yMax = center.y + extents.y;
    }

	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "Player")
		{
			instance = this;
			chargedButton.instance.gameObject.SetActive(true);
		}
	}
	void OnTriggerExit2D(Collider2D other) 
	{
		if(other.gameObject.tag == "Player")
		{
			chargedButton.instance.gameObject.SetActive(false);
		}
	}

	public void AreaVisible(bool visible)
	{
		area.enabled = visible;
	}
}
