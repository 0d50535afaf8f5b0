using UnityEngine;

/// <summary>
/// Plays effects on three sources of their own, so one sound does not cut another, and holds the
/// background music. Nothing plays while muted.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioSource efxSourceA;
	public AudioSource efxSourceB;
	public AudioSource efxSourceC;
	public AudioSource background;
	public bool muted;

	// Use this for initialization
	void Start () {
		instance = this;
		// Survives scene loads, as AdManager does.
		DontDestroyOnLoad(gameObject);
	}

	public void PlaySingleA(AudioClip clip)
	{
		PlaySingle(efxSourceA, clip);
	}

	public void PlaySingleB(AudioClip clip)
	{
		PlaySingle(efxSourceB, clip);
	}

	public void PlaySingleC(AudioClip clip)
	{
		PlaySingle(efxSourceC, clip);
	}

	void PlaySingle(AudioSource source, AudioClip clip)
	{
		if (muted)
		{
			return;
		}
		source.clip = clip;
		source.Play();
	}
}
