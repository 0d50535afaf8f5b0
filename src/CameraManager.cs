/*
 * Scrolls the camera upward at a speed that depends on where the player sits in the view, and
 * raises the base speed as points add up. ScoreTextMarge.AddPoint raises the static speedScore.
 * Once it reaches speedScoreTotal, Update resets it and SpeedCameraUp adds 0.05 to the base speed,
 * plays a sound unless muted, and flashes a message for two seconds. Scrolling and the warning
 * sparkle below a quarter of the view only run while the player is not dead and has begun.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CameraManager : MonoBehaviour {

	public GameObject player;

	private Camera cameraC;
    public ParticleSystem killerSparkle;
    private player playerGO;

    float speedCamera;
	float speedCameraNormal;
	public static int speedScore;
	public static int speedScoreTotal = 50;
	public Text PUtext;
	public AudioClip levelSound;


    // Use this for initialization
    void Start () {
	
		speedScore = 0;
		speedCameraNormal = 1.3f;
		cameraC = GetComponent<Camera>();

		speedCamera = speedCameraNormal;
        killerSparkle.Stop();
        playerGO = player.GetComponent<player>();
	}
	
	public void SpeedCameraUp()
	{
		speedCameraNormal = speedCameraNormal + 0.05f;
		if (!SoundManager.instance.muted)
		{ 
			SoundManager.instance.PlaySingleC(levelSound);
		}
		StartCoroutine(ShowMessage("Level Up"));
	}
	
	IEnumerator ShowMessage(string message)
	{
		PUtext.text = message;
		PUtext.enabled = true;
		yield return new WaitForSeconds(2f);
		PUtext.enabled = false;
	}

    // Update is called once per frame
    void Update() {

		if(speedScore >= speedScoreTotal)
		{
			speedScore = 0;
			SpeedCameraUp();
		}	
		Vector3 viewportPositionCam = cameraC.WorldToViewportPoint(player.transform.position);

		// Above 80% of the view height the camera matches the player's upward velocity, but never
		// goes slower than the base speed; below 7% it drops to 0.5.
		if (viewportPositionCam.y > 0.8)
		{
			speedCamera = player.GetComponent<Rigidbody2D>().velocity.y;
			if(speedCamera < speedCameraNormal)
			{ 
				speedCamera = speedCameraNormal;
			}
		}
		else if(viewportPositionCam.y < 0.07)
		{
			speedCamera = 0.5f;
		}
		else
		{
			speedCamera = speedCameraNormal;
		}
        if (!playerGO.dead && playerGO.begin)
        {
            if (viewportPositionCam.y < 0.25f)
            {
                if (!killerSparkle.isPlaying)
                {
                    killerSparkle.Play();
                }
            }
            else
            {
                if (killerSparkle.isPlaying)
                {
                    killerSparkle.Stop();
                }
            }
            Vector3 pos = transform.position;
            pos.y = transform.position.y + speedCamera * Time.deltaTime;

            transform.position = pos;
        }
    }
}
