/*
 * Registers itself as the static instance that orb uses for sparkles.
 */
using UnityEngine;

public class orbSparkle : MonoBehaviour {

	public static orbSparkle instance;
    public ParticleSystem sparkle;

	// Use this for initialization
	void Start () {

        instance = this;
		sparkle = gameObject.GetComponent<ParticleSystem>();
	}
}
