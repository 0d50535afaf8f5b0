/*
 * Sets win when a Player-tagged collider enters this trigger and plays the portal sound;
 * PlatformManager polls win every frame.
 */
using UnityEngine;

public class PlatformEnd : MonoBehaviour {

    public bool win;
    public AudioClip portalClip;

    // Use this for initialization
    void Start () {
        win = false;
	}
    private void OnTriggerEnter2D(Collider2D collider) {
        if (collider.tag == "Player")
        {
            win = true;
            SoundManager.instance.PlaySingleC(portalClip);
        }
    }
}
