using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Launches the spell from its start position to end every delayMax seconds.
/// </summary>
public class shot : MonoBehaviour {

	public GameObject spell;
	public Transform end;
	public float velocity;
	public float delay;
    public float timeDifference; // altera o tempo de delay de cada instancia
    public float delayMax;
    public float timePast;
	private Vector2 vPoint1;
	private Vector2 vPoint2;
	private bool shooting;
    public bool horizontal;
    public Animator shootAnim;

    public AudioClip shootClip;

	// Use this for initialization
	void Start () {
		// Both ends are captured once, so moving end later has no effect.
		vPoint1 = spell.transform.position;
		vPoint2 = end.position;
		delay = delayMax;
        delay += timeDifference;
		shooting = false;

        // Reads the quaternion z component, which is nonzero for any rotation about z.
        if (transform.rotation.z != 0)
        {
            horizontal = true; // verifica se esta rotacionado para definir os colliders
        }
	}
	
	// Update is called once per frame
	void Update () {
		if (!shooting)
        {
            delay -= Time.deltaTime;
            if(delay <= 0)
            {
                delay = delayMax;
                shooting = true;
                // A spell that hit something was hidden and stopped; each shot brings it back.
                spell.SetActive(true);
                spell.GetComponent<ParticleSystem>().Play();
                shootAnim.SetTrigger("shot"); // animação de batida
                SoundManager.instance.PlaySingleC(shootClip);
                timePast = Time.time;
            }
        }
	}

    void FixedUpdate()
    {
        if(shooting)
        {
			// Each shot takes 1/velocity seconds, since Lerp clamps once the fraction reaches 1.
			spell.transform.position = new Vector3 (Mathf.Lerp(vPoint1.x, vPoint2.x, velocity*(Time.time-timePast)),Mathf.Lerp(vPoint1.y, vPoint2.y, velocity*(Time.time-timePast)), transform.position.z); // bola esquerda, direita e centro
			// The shot ends only when both x and y reach the end within 0.01.
			if(Mathf.Abs(spell.transform.position.y - vPoint2.y) <= 0.01f)
            {
                if(Mathf.Abs(spell.transform.position.x - vPoint2.x) <= 0.01f)
                {
                    shooting = false;
				timePast = Time.time;
                }
			}
        }
    }
}
