using UnityEngine;

/// <summary>
/// Sets win once the Player-tagged collider enters the trigger; portalManager polls this flag.
/// </summary>
public class portal : MonoBehaviour
{
    public bool win;

    public AudioClip portalClip;
    // Start is called before the first frame update
    void Start()
    {
        win = false;
        
    }
    private void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.tag == "Player")
		{
			win = true;
			SoundManager.instance.PlaySingleC(portalClip);
		}
	}
}
