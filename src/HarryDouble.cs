/*
 * Drives a 2D player character. The static horizontal value is set by other scripts, or by the
 * arrow keys when debugBool is on. Each physics step it becomes the rigidbody's x velocity and
 * mirrors the sprite when its sign opposes the facing. Jump and HandleInput only raise the jumping
 * and castingSpell flags; FixedUpdate consumes them, applying the jump force or launching the
 * spellPart projectile, then clears castingSpell. Health is the healthBar slider, changed by
 * stars, enemies and kill zones through the trigger and collision callbacks. When it reaches zero,
 * Update freezes game time and makes the body static.
 */
using UnityEngine;
using UnityEngine.UI;

public class HarryDouble : MonoBehaviour {
    Rigidbody2D playerRB;
    Animator playerAnimator;
    [SerializeField] private float movementSpeed;
    /// <summary>
    /// Static, so every instance shares it and other scripts can write it; it multiplies
    /// movementSpeed and its sign decides facing.
    /// </summary>
    public static float horizontal;
    public float jumpForce;
    /// <summary>
    /// Seconds left before the next damage tick while touching an enemy; counted down in the Stay
    /// callbacks and refilled to hurtCooldownMax on contact start or exit.
    /// </summary>
    public float hurtCooldown;
    public float hurtCooldownMax;
    Vector3 theScale;
    
    /// <summary>
    /// Sign, +1 or -1, written into the spell's z scale and multiplied into its velocity.
    /// </summary>
    private float spellside = 1.0f;
    private bool facingRight;
    /// <summary>
    /// Direction for the next spell; starts true and is toggled together with facingRight in Flip.
    /// </summary>
    private bool spellRight;
    private bool castingSpell;
    private bool jumping;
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
    /// Ground contact at any one of these points counts as grounded.
    /// </summary>
    public Transform[] groundPoints;
    [SerializeField] private float groundRadius;
    public bool isGrounded;
    [SerializeField] private LayerMask whatIsGround;
    /// <summary>
    /// Seconds of contact with a kill-tagged trigger before the lethal hit; it is summed over every
    /// stay and not refilled here.
    /// </summary>
    public float killTimer = 1f;
    // Use this for initialization
    void Start() {
        facingRight = true;
        spellRight = true;

        playerRB = GetComponent<Rigidbody2D>();
        playerAnimator = GetComponent<Animator>();
        healthBar.value = healthBar.maxValue;
        spellPart.SetActive(false);
        dead = false;
        // Restores normal time in case a previous death left it at 0.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update() {
        dead = IsDead();
        if (dead)
        {
            // With time frozen and the body static, the player stops moving once health is empty.
            Time.timeScale = 0;
            playerRB.bodyType = RigidbodyType2D.Static;
        }
        // Refreshed every frame so that Jump, called from input, sees current ground contact.
        isGrounded = IsGrounded();
        if (Draggable.charged)
        {
            // PingPong(Time.time * 2, 1) rises from 0 to 1 in half a second and falls back in the
            // next half, so the toggle pulses white, blue, white once per second.
            ChargedToggle.color = Color32.Lerp(Color.white, Color.blue, Mathf.PingPong(Time.time * 2, 1));
        }


        // Key presses only set the direction, and nothing here sets horizontal back to 0, so the
        // last arrow pressed persists.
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
    void FixedUpdate() {
        HandleMovement(horizontal);
        Flip(horizontal);
        if (jumping)
        {
            
            // Marked airborne at once, so a Jump call before Update reruns IsGrounded cannot queue
            // a second jump.
            isGrounded = false;
            playerRB.AddForce(Vector2.up * jumpForce);
            playerAnimator.SetTrigger("jump");
            jumping = false;
        }
        HandleSpells();
        // Cleared every step, so a cast request that HandleSpells did not accept this step is
        // dropped, not queued.
        ResetValues();


    }

    void HandleMovement(float horizontal) {
        // The y velocity is kept so gravity and the jump force still act; for example, speed 5
        // with horizontal -1 gives an x velocity of -5.
        playerRB.velocity = new Vector2(movementSpeed * horizontal, playerRB.velocity.y);
        playerAnimator.SetFloat("speed", Mathf.Abs(horizontal));
    }
    void HandleSpells() {

        if (castingSpell)
        {
            // A cast starts only when animator layer 0 is not already in a spell-tagged state, so
            // requests during the cast animation are ignored.
            if (!playerAnimator.GetCurrentAnimatorStateInfo(0).IsTag("spell"))
            {
                playerAnimator.SetTrigger("spell");
                // The one spellPart object is reused: each cast moves it to raycastGo and enables
                // it again.
                spellPart.transform.position = raycastGo.transform.position;
                spellPart.SetActive(true);
                Vector3 theScale = spellPart.transform.localScale;
                if (spellRight)
                {
                    spellside = 1.0f;
                    
                }
                else {
                    spellside = -1.0f;
                    
                }
                spellPart.transform.localScale = new Vector3(theScale.x, theScale.y, spellside);
                // Fixed speed of 6 along x, signed by spellside, so facing left gives (-6, 0).
                spellPart.GetComponent<Rigidbody2D>().velocity = Vector2.right * 6 * spellside;
            }
        }


    }

    public void HandleInput() {
        castingSpell = true;
        
    }

    public void chargedSpell()
    {
        
        // Toggles the shared flag and the visibility of the four control objects, so two calls
        // restore the first state.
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
    }

    private void Flip(float horizontal) {
        // Flips only when input points against the facing; zero input keeps it. For example,
        // facing right with horizontal -1 turns an x scale of 1 into -1.
        if (horizontal > 0f && !facingRight || horizontal < 0f && facingRight)
        {
            facingRight = !facingRight;
            theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
            spellRight = !spellRight;
        }
    }


    private void ResetValues() {
        castingSpell = false;
    }

    bool IsDead() {
        if (healthBar.value <= 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Returns true at the first collider in the ground layers, within groundRadius of any point,
    /// that is not the player's own object; with no points it returns false.
    /// </summary>
    bool IsGrounded() {
        foreach (Transform t in groundPoints)
        {
            Collider2D[] colliders = Physics2D.OverlapCircleAll(t.position, groundRadius, whatIsGround);
            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].gameObject != gameObject)
                {
                    return true;
                }
            }
        }
        return false;
    }


    void HealthBar(float value) {
        // Adds the value, so negatives deal damage; the slider keeps the result between its min
        // and max, so +0.5 at full health changes nothing.
        healthBar.value += value;

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Tags are compared case-sensitively: "star" objects are collected and heal, while "Star"
        // objects only play sparks and stay active.
        if (other.gameObject.tag == "star")
        {

            other.gameObject.SetActive(false);
            sparks.gameObject.transform.position = other.gameObject.transform.position;
            sparks.Play();
            HealthBar(0.5f);

        }
        else if (other.gameObject.tag == "enemy")
        {

            // Entry deals one hit; continued overlap is handled by OnTriggerStay2D with the
            // cooldown.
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


    void OnTriggerStay2D(Collider2D other) {

        if (other.gameObject.tag == "kill")
        {
            // With the default of 1, about one second inside a kill zone passes before -100 is
            // applied, and it is then applied on every stay call.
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

                // Each time the countdown reaches zero it refills and deals 1 damage, so lasting
                // overlap hurts once every hurtCooldownMax seconds.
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

    }

    private void OnTriggerExit2D(Collider2D other) {
        // Any trigger exit refills the cooldown, not only an enemy's.
        hurtCooldown = hurtCooldownMax;
    }

    private void OnCollisionEnter2D(Collision2D coll) {

        if (coll.gameObject.tag == "enemy")
        {

            blood.gameObject.transform.position = transform.position;
            blood.Play();
            // Entry hits at once and restarts the cooldown, so the Stay ticks begin a full period
            // later.
            hurtCooldown = hurtCooldownMax;
            HealthBar(-1f);

        }
    }

    private void OnCollisionStay2D(Collision2D coll) {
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
    private void OnCollisionExit2D(Collision2D coll) {

        if (coll.gameObject.tag == "enemy")
        {
            hurtCooldown = hurtCooldownMax;
        }
    }

}
