using UnityEngine;

/// <summary>
/// Stops the particles and hides the object on touching any trigger.
/// </summary>
public class spell : MonoBehaviour
{
    private ParticleSystem spellPS;
    // Start is called before the first frame update
    void Start()
    {
       spellPS = gameObject.GetComponent<ParticleSystem>(); 
    }
    private void OnTriggerEnter2D(Collider2D other) 
    {
        spellPS.Stop();
        gameObject.SetActive(false);
    }
}
