using UnityEngine;


/// <summary>
/// Follows the player once it comes within activateRadius; activation is never reset.
/// </summary>
public class pixie : MonoBehaviour
{
    public Transform target; // harry
	public float speed;
    public float activateRadius; // raio de ativação
    public float followRadius; // raio de seguir
	public bool activated;
    private PlatformerPlayer harry;


	// Use this for initialization
	void Start () {
        activated = false;
		target = GameObject.FindGameObjectWithTag("Player").transform;
        harry = target.gameObject.GetComponent<PlatformerPlayer>();
	}
	
	// Update is called once per frame
	void Update () {
        if (target == null || harry.dead)
        {
            return;
        }
		if (activated){ // player esta no raio de ativação

			if(Vector2.Distance(transform.position, target.position) <= followRadius) // player no raio de 'seguimento'
			{
				// Aims one unit above the player.
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(target.position.x, target.position.y + 1), speed * Time.deltaTime); // seguir player
                if (target.position.x < transform.position.x){
                    transform.localScale = new Vector3(-1,transform.localScale.y, transform.localScale.z);
                }
                else{
                    transform.localScale = new Vector3(1,transform.localScale.y, transform.localScale.z);
                }
			}
		}
		else
		{
			if(Vector2.Distance(transform.position, target.position) <= activateRadius) // começa a seguir
			activated = true;
		}
	}
}
