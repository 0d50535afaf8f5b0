/*
 * Enemy that wakes when the object tagged "Player" comes within activateRadius. It then pulls a
 * trail object, over and over, from the spot where the player stood to its own mouth, and counts
 * one attack each time the trail arrives. After killCount attacks it chases the player while they
 * are within followRadius; until then it bobs around its starting height. It freezes once
 * harry.dead or the static portalManager.win is set. Touching the player sets stop, which ends the
 * attacks and the chase for good.
 */
using UnityEngine;

public class dementor : MonoBehaviour
{
    private Transform player;
    public GameObject trail;
    private PlatformerPlayer harry;


    private float yAxis;
    public float upDownVelocity;
    public float range;

    public Transform mouth;

    private int attackCount; //conta os ataques no player
    private float lastTime;
    private bool stop;
    public int killCount;

    private Vector3 initialPos;

    public float activateRadius;
    public float followRadius;
    public float maxRadius;
    public bool activated;
    public bool following;
    public float hurtVelocity; // velocidade de giro do player quando trail acerta

    public float speedFly; // velocidade da segunda curva
    private Vector3 dementorPos;
    public bool parado;

    // Start is called before the first frame update
    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player").transform;
        yAxis = gameObject.transform.position.y;

        attackCount = 0;
        lastTime = Time.time;
        stop = false;

        // initialPos is where the trail starts: the player's position when each attack begins.
        initialPos = player.position;

        harry = player.GetComponent<PlatformerPlayer>();
        trail.SetActive(false);

        dementorPos = transform.position;
        following = false;
    }


    void Update()
    {
        if(player == null || harry.dead || portalManager.win)
        {
            return;
        }
        if(player.position.x < transform.position.x){ // sprite virada para a direção do player
            transform.localScale = new Vector3(1,transform.localScale.y, transform.localScale.z);
        }
        else{
            transform.localScale = new Vector3(-1,transform.localScale.y, transform.localScale.z);
        }

        if(!stop)
        {   //ataque
            if (activated)
            {   // encher
                if (!trail.activeSelf)
                {
                    trail.SetActive(true);
                    trail.GetComponent<TrailRenderer>().Clear();
                }

                // The trail travels from initialPos to the mouth in 1/hurtVelocity seconds. While
                // the player is beyond maxRadius the trail isn't moved, only cleared.
                if(Vector2.Distance(transform.position, player.position) <= maxRadius)
                trail.transform.position = Vector3.Lerp(initialPos, mouth.position, (Time.time - lastTime) * hurtVelocity); //pega a trail da boca ate o player no tempo
                else{ // clear do trail quando player fica longe
                    trail.GetComponent<TrailRenderer>().Clear();
                }
                // Returning here also skips the position assignment at the end, so a dementor with
                // parado set stays where it is.
                if(parado)
                {
                    return;
                }
                if(attackCount >= killCount && Vector2.Distance(transform.position, player.position) <= followRadius){ // desvio do fogo, seguir player

                    following = true;
                    dementorPos.x = Vector2.MoveTowards(dementorPos, PlayerPos(), speedFly * Time.deltaTime).x;
                    // The extra term adds a small sine wobble, scaled by deltaTime, to the chase.
                    // following is never cleared in this script, so once the chase starts the idle
                    // bobbing below stops applying.
                    dementorPos.y = Vector2.MoveTowards(dementorPos, PlayerPos(), speedFly * Time.deltaTime).y + range * Mathf.Sin(upDownVelocity * Time.time) * Time.deltaTime;
                }
                if (Mathf.Abs(trail.transform.position.x - mouth.position.x) <= 0.01f)
                {
                    if (Mathf.Abs(trail.transform.position.y - mouth.position.y) <= 0.01f)
                    {
                        
                        // When the trail reaches the mouth, a new attack starts from the player's
                        // current position and the timer restarts.
                        initialPos = player.position;
                        trail.transform.position = initialPos;
                        trail.GetComponent<TrailRenderer>().Clear();
                        lastTime = Time.time;
                        attackCount++;
                    }
                }
            }//ativação
            else if (Vector2.Distance(transform.position, player.position) <= activateRadius){ // começar
                activated = true;
            }            
        }
        if(!following)
        dementorPos.y = yAxis + range*0.5f * Mathf.Sin(upDownVelocity * Time.time); // movimento vertical

        transform.position = dementorPos;
    }

    private Vector3 PlayerPos()
    {
        return new Vector3(player.position.x ,player.position.y, player.position.z);
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player")
        {
            stop = true;
        }
    }



    
}
