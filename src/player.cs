/*
 * Controls the player. Holding the mouse on the left or right half of the screen pushes it that
 * way, and trigger contacts collect buttons, power-ups and points or end the run. Any collision
 * marks the run as begun. FixedUpdate runs the speed power-up timer, applies the push, shows the
 * game-over screen with stars once dead, and colours the trail by the active power-ups.
 * CameraManager reads dead and begin to decide whether to scroll.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;


public class player : MonoBehaviour
{
    public bool dead;
    public ParticleSystem sparks;
    private Rigidbody2D rb2d;
    private float speedNormal = 15f;
    private float speed;
    /// <summary>
    /// With the usual downward world gravity, a negative scale pulls the body upward.
    /// </summary>
    private float gravity = -4;
    private int direc = 1;
    public bool begin;
    private bool click;
    public GameObject pauseButton;
    private bool paused;
    public GameObject gameOver;
    public Text scoreText;

    public Text PUtext;
    public bool PUbarActive;
    public bool PUspeedActive;
    private int PUbarCount;
    private float PUspeedTime;
    private float PUspeedTimeTotal =6f;
    public Animator PUTextAnim;
    public AudioClip hitSound;
    public AudioClip scoreSound;
    public AudioClip overSound;
    public AudioClip PUbarSound;
    public AudioClip PUspeedSound;
    public AudioClip buttonSound;
    public Text buttonText;
    public Text starText;
    private int language;
    string[] PuSpeedText = { "Hasty", "Apressada" };
    string[] PuBarText = { "Wrecker", "Destruidora" };

    public TrailRenderer trail;
    int starsGiven;
    bool starsAlreadyGiven;
    /// <summary>
    /// One star per 55 points plus one per 20 buttons.
    /// </summary>
    private int minLvlStar = 55;
    private int minLvlStarButton = 20;
    void Start()
    {
        language = PlayerPrefs.GetInt("language", 0);
        dead = false;
        begin = false;
        speed = speedNormal;
        PUbarActive = false;
        PUspeedActive = false;
        PUbarCount = 0;
        PUspeedTime = PUspeedTimeTotal;
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.gravityScale = gravity;
        gameOver.SetActive(false);
        pauseButton.SetActive(true);
        trail.startColor = Color.white;
        starsAlreadyGiven = false;
    }


    void OnDestroy()
    {
        SoundManager.instance.background.pitch = 1;
    }


    void FixedUpdate()
    {
        paused = PauseMenu.paused;
        
        if (!paused )
        {
	        if (dead)
	        {
	            SoundManager.instance.background.pitch = 1;
	            // Both divisions are integer, so 120 points and 45 buttons give 2 + 2 = 4 stars.
	            starsGiven = Mathf.FloorToInt((ScoreTextMarge.score / minLvlStar) + (ScoreTextMarge.buttonScore / minLvlStarButton));
	            // The flag keeps WonStar from being called again if this branch runs again.
	            if (!starsAlreadyGiven)
	            {
	                Star.instance.WonStar(starsGiven);
	                starsAlreadyGiven = true;
	            }
	            pauseButton.SetActive(false);
	            gameOver.SetActive(true);
	            scoreText.text = "Score: " + ScoreTextMarge.score + "\nHighscore: " + ScoreTextMarge.Margehighscore;
	            buttonText.text = "" + ScoreTextMarge.buttonScore;
	            starText.text = "" + starsGiven;
	            // Stopping time also halts FixedUpdate, so this branch normally runs once.
	            Time.timeScale = 0;
	            return;
	        }
	
	        else
	        {
	            if (PUspeedActive)
	            {
	                // For 6 seconds the speed power-up doubles both the upward pull and the push
	                // and raises the music pitch. When the timer runs out, everything returns to
	                // normal and the timer is refilled for the next pickup.
	                if (PUspeedTime > 0)
	                {
	                    rb2d.gravityScale = 2 * gravity;
	                    speed = 2 * speedNormal;
	                    PUspeedTime -= Time.deltaTime;
	                    SoundManager.instance.background.pitch = 1.2f;
	                }
	                else
	                {
	                    rb2d.gravityScale = gravity;
	                    speed = speedNormal;
	                    PUspeedActive = false;
	                    PUspeedTime = PUspeedTimeTotal;
	                    SoundManager.instance.background.pitch = 1;
	                }
	            }
	
	            // A hold over UI is ignored. The side of the screen picks the direction, and a
	            // press exactly at the centre keeps the previous direction.
	            if ((Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject()) && Time.timeScale == 1)
	            {
	                click = true;
	                float mouseScreenPos = Input.mousePosition.x;
	                if (mouseScreenPos > Screen.width / 2)
	                {
	                    direc = 1;
	                }
	
	                if (mouseScreenPos < Screen.width / 2)
	                {
	                    direc = -1;
	                }
	            }
	
	            // After the first valid press, the push continues every step, even after release,
	            // in the last chosen direction.
	            if (click && Time.timeScale == 1)
	            {
	                rb2d.AddForce(Vector2.right * speed * direc);
	            }
	        }
        }
        
        
        // This runs even while paused. The wrecker power-up ends after more than six bar contacts,
        // counted in OnCollisionStay2D.
        if(PUbarActive && PUbarCount > 6)
        {
            
            PUbarActive = false;
            PUbarCount = 0;            
        }
        // Purple with both power-ups, red for wrecker, blue for speed, white otherwise.
        if (PUbarActive)
        {
            if (PUspeedActive)
            {
                trail.startColor = new Color32(146, 0, 255, 255);
            }
            else
            {
                trail.startColor = Color.red;
            }
        }
        else if (PUspeedActive)
        {
            trail.startColor = Color.blue;
        }
        else
        {
            trail.startColor = Color.white;
        }
    }

    IEnumerator ShowMessage(string message)
    {
        PUtext.text = message;
        PUTextAnim.SetTrigger("PowerUp");
        yield return new WaitForSeconds(2f);
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        begin = true;
        // With the wrecker active, touching a bar whose collider's parent is tagged bar returns
        // that bar to the pool and counts toward the limit checked in FixedUpdate.
        if(PUbarActive && collision.collider.transform.parent.tag == "bar")
        {
            collision.collider.GetComponentInParent<newBars>().Release();
            PUbarCount++;
        }
    }

    void OnTriggerEnter2D(Collider2D collider) {

		// Touching the killer collider ends the run; FixedUpdate then shows the game-over screen.
		if (collider.tag == "killerCollider"){
            SoundManager.instance.PlaySingleC(overSound);
            if (!SoundManager.instance.muted)
            {
                SoundManager.instance.background.Pause();
            }
            dead = true;
		}

		if (collider.tag == "button"){
			ScoreTextMarge.FoundButton();
			sparks.transform.position = collider.transform.position;
			sparks.Play();
			SoundManager.instance.PlaySingleA(buttonSound);
			// Deactivate hides the collectible and respawns it higher up, so the same object is
			// reused.
			collider.GetComponent<buttonCollect>().Deactivate();
        }

        if(collider.tag == "PUbar")
        {
			collider.GetComponent<buttonCollect>().Deactivate();
            PUbarActive = true;
            SoundManager.instance.PlaySingleB(PUbarSound);
            StartCoroutine(ShowMessage(PuBarText[language]));
        }

        if (collider.tag == "PUspeed")
        {
			collider.GetComponent<buttonCollect>().Deactivate();
            PUspeedActive = true;
            SoundManager.instance.PlaySingleB(PUspeedSound);
            StartCoroutine(ShowMessage(PuSpeedText[language]));
        }

		// Scoring stops once the player is dead.
		if (collider.tag == "score" && !dead){
            #region Scoring
            ScoreTextMarge.AddPoint();
            #endregion
        }
    }
}
