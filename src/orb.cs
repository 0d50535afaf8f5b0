/*
 * Collectible star orb. On Player contact it hides itself; the first time only, it plays a sound,
 * moves the shared sparkle here, and adds one to starsMax on the scene's PlatformManager, or on
 * portalManager if there is none.
 */
using UnityEngine;

public class orb : MonoBehaviour {

    bool orbCaught;
    public AudioClip starClip;

    // Use this for initialization
    void Start () {
        orbCaught = false;
	}
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {

            gameObject.SetActive(false);

            // The flag stops a second count in the same frame before the deactivation takes
            // effect.
            if (!orbCaught)
            {
                orbCaught = true;
                SoundManager.instance.PlaySingleB(starClip);
                orbSparkle.instance.gameObject.transform.position = transform.position;
                orbSparkle.instance.sparkle.Play();
                // Each orb is one of the level's stars, counted by the manager the scene holds.
                PlatformManager platformManager = FindObjectOfType<PlatformManager>();
                if (platformManager != null)
                {
                    platformManager.starsMax++;
                }
                else
                {
                    FindObjectOfType<portalManager>().starsMax++;
                }
            }

        }
    }
}
