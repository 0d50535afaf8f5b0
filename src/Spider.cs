/*
 * Moves an object straight down from point1 to point2 and back up, then waits delayMax seconds
 * before dropping again. Update counts down the wait only while both legs are idle. FixedUpdate
 * drives each leg and times it from timePast, which is reset at every switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Spider : MonoBehaviour
{
    //controla a velocidade, delay e repetições
    public Transform point1;
    public Transform point2;
    private Vector2 vPoint1;
    private Vector2 vPoint2;
    public float delay;
    public float delayMax;
    private bool movingUp;
    private bool movingDown;
    private float timePast;
    public float velocity;
    public float timeDifference;


    void Start()
    {
        vPoint1 = point1.position;
        vPoint2 = point2.position;
        transform.position = vPoint1; // aranha começa em um dos pontos
        // timeDifference is added only to the first wait, so spiders with the same delayMax can
        // drop out of step with one another.
        delay = delayMax;
        delay += timeDifference;
        movingUp = false;
        movingDown = false;
    }

    void Update()
    {
        if(!movingUp && !movingDown)
        {
            delay -= Time.deltaTime;
            if(delay <= 0)
            {
                delay = delayMax;
                movingDown = true; // inicia o movimento
                timePast = Time.time;
            }
        }
    }
    void FixedUpdate()
    {
        if(movingDown)
        {
            // Lerp clamps its factor at 1, so each leg takes 1/velocity seconds and ends exactly
            // at the target height. With velocity 2, a drop lasts 0.5 s. x stays at point1's x
            // throughout.
            transform.position = new Vector3 (vPoint1.x, Mathf.Lerp(vPoint1.y, vPoint2.y, velocity * (Time.time - timePast)), transform.position.z);
            if(Mathf.Abs(transform.position.y - vPoint2.y) <= 0.01f)
            {
                movingUp = true;
                movingDown = false;
                timePast = Time.time;
            }
        }
        if(movingUp)
        {
            transform.position = new Vector3 (vPoint1.x, Mathf.Lerp(vPoint2.y, vPoint1.y, velocity * (Time.time - timePast)), transform.position.z);
            if(Mathf.Abs(transform.position.y - vPoint1.y) <= 0.001f) // para de mexer quando chega no 0
            {
                movingUp = false;
            }
        }
    }
}
