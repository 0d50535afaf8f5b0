/*
 * Follows the player inside the rectangle spanned by corner1 and corner2. Vertically it eases
 * toward 2.2 units above the player while grounded; while airborne it only snaps down once the
 * player is 2.2 units below the camera centre. Horizontally it tracks the player unless the area
 * is no wider than the view.
 */
using UnityEngine;

public class CameraSmooth : MonoBehaviour 
{
	private Transform target;
	public PlatformerPlayer player;

	public float dampTime = 0.15f;
	public Transform corner1;
	public Transform corner2;
	private Vector3 lowCam;
	private Vector3 hiCam;
	private Vector3 media;
	float xPos;
	float yPos;
	float diffe;

	void Start()
	{
		target = player.transform;
		lowCam = Camera.main.ViewportToWorldPoint(new Vector3(0,0));
		hiCam = Camera.main.ViewportToWorldPoint(new Vector3(1,1));
		media = new Vector3((hiCam.x - lowCam.x)/2, (hiCam.y - lowCam.y)/2);
		// media holds half the view's width and height; diffe is the area width minus the view
		// width, and zero or less keeps x fixed.
		diffe = corner2.position.x - corner1.position.x - 2*media.x;
	}

	void LateUpdate()
	{
		if (player.isGrounded)
		{
			yPos = Mathf.Lerp(transform.position.y, target.position.y+2.2f, 1.5f * Time.deltaTime);
		}
		else
		{
			

			if(target.position.y <= transform.position.y - 2.2f)
			{
				yPos = target.position.y + 2.2f;
			}
			else
			{
				yPos = transform.position.y;
			}

		}
		if(diffe <= 0)
		{
			xPos = transform.position.x;
		}
		else
		{
			xPos = Mathf.Clamp(target.position.x, corner1.position.x + media.x, corner2.position.x - media.x);

		}
		yPos = Mathf.Clamp(yPos, corner1.position.y + media.y, corner2.position.y - media.y);
		transform.position = new Vector3(xPos, yPos, transform.position.z);
	}


}
