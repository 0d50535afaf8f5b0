/*
 * Player controller with two modes chosen by canDoubleJump. One mode gives a mid-air second jump
 * and no spells and reports death to portalManager; the other casts spells and reports to
 * PlatformManager. The static horizontal drives velocity and facing each physics step. Jump acts
 * partly at once, while HandleInput only sets a flag that FixedUpdate consumes before clearing it.
 * Health is the healthBar slider, changed by pickups, enemies and kill zones. At zero, Update
 * plays the death sound once, sets the dead animation and the manager's static dead flag, and both
 * update loops return early.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlatformerPlayer : MonoBehaviour {
    Rigidbody2D playerRB;
    Animator playerAnimator;
    [SerializeField] private float movementSpeed;
    /// <summary>
    /// Static and shared, written by other scripts; scales movementSpeed and sets facing by its
    /// sign.
    /// </summary>
    public static float horizontal;
    public float jumpForce;
    public float hurtCooldown;
    public float hurtCooldownMax;
    Vector3 theScale;
    public float spellVelocity;
    private float spellside = 1.0f;
    private bool facingRight;
    private bool spellRight;
    private bool castingSpell;
    private bool jumping;
    /// <summary>
    /// Set by a mid-air jump and cleared only in IsGrounded when ground is found, which allows one
    /// extra jump per time in the air.
    /// </summary>
    private bool isDoubleJumping;
    public bool canDoubleJump;
    public bool debugBool;
    public bool dead;
    public GameObject jump;
    public GameObject left;
    public GameObject right;
    public GameObject spell;
    public Image ChargedToggle;
    public ParticleSystem sparks;
    public ParticleSystem blood;
    public Slider healthBar;
    public GameObject raycastGo;
    public GameObject spellPart;
    /// <summary>
    /// Shown only while facing left: hidden at start and toggled in Flip.
    /// </summary>
    public GameObject coverScar;

    public Transform[] groundPoints;
    [SerializeField] private float groundRadius;
    public bool isGrounded;
    [SerializeField] private LayerMask whatIsGround;
    /// <summary>
    /// Makes dieClip play once, since IsDead runs every frame while health is empty.
    /// </summary>
    bool deathSoundPlayed;
    public AudioClip jumpClip;
    public AudioClip dieClip;
    public float killTimer = 1f;
    // Use this for initialization
    void Start() {
        facingRight = true;
        spellRight = true;
        deathSoundPlayed = false;
        playerRB = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponent<Animator>();
        healthBar.value = healthBar.maxValue;

        if (canDoubleJump)
        {
            dead = false;
            // In double-jump mode health starts just above zero, so any damage leaves it at or
            // below zero and IsDead reports death.
            healthBar.value = 0.001f;

        }
        else
        {
            // The spell object is hidden only in spell mode; in double-jump mode HandleSpells
            // never uses it.
            spellPart.SetActive(false);
        }
        dead = false;
        // Restores normal time in case a previous scene left it frozen.
        Time.timeScale = 1;
        coverScar.SetActive(false);
        AdManager.Instance.HideBanner();
    }

    

	// Update is called once per frame
	void Update () {
        

        dead = IsDead();
        if (dead)
        {
            playerAnimator.SetBool("dead", true);
            if (canDoubleJump)
            {
                // The mode decides which manager receives the static dead flag.
                portalManager.dead = true;
            }
            else
            {
                PlatformManager.dead = true;
            }
            // Skips ground checks and input; FixedUpdate also returns early, so a dead player no
            // longer responds.
            return;
        }
        isGrounded = IsGrounded();
        if (Draggable.charged)
        {
            ChargedToggle.color = Color32.Lerp(Color.white, Color.blue, Mathf.PingPong(Time.time * 2, 1));
        }


        if (debugBool)
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                horizontal = 1.0f;
                
            }
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                horizontal = -1.0f;
                
            }
            
        }

    }
    void FixedUpdate()
    {
        if (dead) {
            return;
        }
        HandleMovement(horizontal);
        Flip(horizontal);
        if (jumping)
        {
            // Marked airborne so a Jump call before the next ground check cannot queue another
            // jump.
            isGrounded = false;
            playerRB.AddForce(Vector2.up* jumpForce);
            playerAnimator.SetTrigger("jump");
            jumping = false;
            SoundManager.instance.PlaySingleA(jumpClip);
        }
        HandleSpells();
        // castingSpell is cleared every step, so an unaccepted cast request is dropped.
        ResetValues();


    }

    void HandleMovement(float horizontal)
    {
        // Keeps the y velocity so gravity and jumps still act; speed 5 with horizontal 1 gives an
        // x velocity of 5.
        playerRB.velocity = new Vector2(movementSpeed * horizontal, playerRB.velocity.y);
        playerAnimator.SetFloat("speed", Mathf.Abs(horizontal));
    }
    void HandleSpells()
    {
        // Spells are disabled in double-jump mode.
        if (!canDoubleJump) {

            if (castingSpell)
            {
                // Ignores requests while animator layer 0 is in a spell-tagged state.
                if (!playerAnimator.GetCurrentAnimatorStateInfo(0).IsTag("spell"))
                {
                    playerAnimator.SetTrigger("spell");
                    spellPart.transform.position = raycastGo.transform.position;
                    spellPart.SetActive(true);
                    Vector3 theScale = spellPart.transform.localScale;
                    if (spellRight)
                    {
                        spellside = 1.0f;
                    }
                    else
                    {
                        spellside = -1.0f;
                    }
                    spellPart.transform.localScale = new Vector3(theScale.x, theScale.y, spellside);
                    // Signed speed from spellVelocity: 6 while facing left gives (-6, 0).
                    spellPart.GetComponent<Rigidbody2D>().velocity = Vector2.right * spellVelocity * spellside;
                }
            }
        }

    }

    public void HandleInput()
    {
        
        castingSpell = true;

    }

    public void chargedSpell() {
        // Each call toggles the shared flag and all four controls, so a second call restores them.
        Draggable.charged = !Draggable.charged;
        // Back to white, so turning charged off clears the tint.
        ChargedToggle.color = Color.white;
        jump.SetActive(!jump.activeSelf);
        left.SetActive(!left.activeSelf);
        right.SetActive(!right.activeSelf);
        spell.SetActive(!spell.activeSelf);


    }



    public void Jump() {
        if (isGrounded && !jumping)
        {
            jumping = true;
            
        }
        
        // In the same call as a ground jump, isGrounded is still true, so this is skipped. In the
        // air, the y velocity is zeroed so the push is the same whether rising or falling. The
        // push is then applied at once at 0.8 of jumpForce, so 400 gives 320.
        if (canDoubleJump && !isGrounded && !isDoubleJumping) {
            isDoubleJumping = true;
            isGrounded = false;
            playerRB.velocity = new Vector2(playerRB.velocity.x, 0);
            playerRB.AddForce(Vector2.up * 0.8f * jumpForce);
            SoundManager.instance.PlaySingleA(jumpClip);
        }
    }

    private void Flip(float horizontal)
    {
        // Flips only when input points against the facing; zero input keeps it.
        if (horizontal > 0f && !facingRight || horizontal < 0f && facingRight)
        {
            facingRight = !facingRight;
            theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
            spellRight = !spellRight;
            // The cover is shown when facing left and hidden when facing right.
            coverScar.SetActive(!facingRight);
        }
    }
    

    private void ResetValues()
    {
        castingSpell = false;
    }

    bool IsDead()
    {
        if (healthBar.value <= 0)
        {
            if (!deathSoundPlayed)
            {
                SoundManager.instance.PlaySingleB(dieClip);
                deathSoundPlayed = true;
            }
            return true;
        }
        else {
            return false;
        }
    }
    bool IsGrounded()
    {
        
           
            // Returns true at the first ground-layer collider near any point that is not the
            // player's own object, and false when none is found or there are no points.
            foreach (Transform t in groundPoints)
            {
                Collider2D[] colliders = Physics2D.OverlapCircleAll(t.position, groundRadius, whatIsGround);
                for (int i = 0; i < colliders.Length; i++)
                {
                    if (colliders[i].gameObject != gameObject)
                    {
                    // Any ground contact re-arms the double jump.
                    isDoubleJumping = false;
                    return true;
                    }
                }
            }
        return false;
    }

    /// <summary>
    /// Public so other scripts can change health; negative values damage, and the slider keeps the
    /// result within its range.
    /// </summary>
    public void HealthBar(float value)
    {
        healthBar.value += value;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Case-sensitive tags: "star" is collected and heals, while "Star" only plays sparks.
        if (other.gameObject.tag == "star")
        {

            other.gameObject.SetActive(false);
            sparks.gameObject.transform.position = other.gameObject.transform.position;
            sparks.Play();
            HealthBar(0.5f);

        }
        else if (other.gameObject.tag == "enemy")
        {

            blood.gameObject.transform.position = transform.position;
            blood.Play();
            HealthBar(-1f);


        }
        else if (other.gameObject.tag == "Star")
        {
            sparks.gameObject.transform.position = other.gameObject.transform.position;
            sparks.Play();
            
        }

    }


    void OnTriggerStay2D(Collider2D other)
    {

        if (other.gameObject.tag == "kill")
        {
            // Counts down only inside a kill zone and is not refilled, so with 1 about one second
            // of contact passes before -100 is applied on every stay.
            killTimer -= Time.deltaTime;

            if (killTimer <= 0)
            {
                HealthBar(-100);
            }
        }
        else
        {
            if (other.gameObject.tag == "enemy")
            {

                hurtCooldown -= Time.deltaTime;



                // Refills on reaching zero, giving 1 damage every hurtCooldownMax seconds of
                // overlap.
                if (hurtCooldown <= 0)
                {
                    hurtCooldown = hurtCooldownMax;
                    blood.gameObject.transform.position = transform.position;
                    blood.Play();
                    HealthBar(-1f);

                }

            }
        }

    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // Any trigger exit refills the cooldown.
        hurtCooldown = hurtCooldownMax;
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.tag == "enemy")
        {

            blood.gameObject.transform.position = transform.position;
            blood.Play();
            // Immediate hit and a restarted cooldown, so the Stay ticks begin a full period later.
            hurtCooldown = hurtCooldownMax;
            HealthBar(-1f);

        }
    }

    private void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "enemy")
        {

                hurtCooldown -= Time.deltaTime;

           

                    if (hurtCooldown <= 0)
                    {
                        hurtCooldown = hurtCooldownMax;
                        blood.gameObject.transform.position = transform.position;
                        blood.Play();
                        HealthBar(-1f);

                    }
            
        }
    }
    private void OnCollisionExit2D(Collision2D coll)
    {

        if (coll.gameObject.tag == "enemy")
        {
            hurtCooldown = hurtCooldownMax;
        }
    }
}
