using UnityEngine;

/// <summary>
/// Blends the sprite color between colorA and colorB and back.
/// </summary>
public class skyWindow : MonoBehaviour {
    public Color32 colorA;
    public Color32 colorB;
    private SpriteRenderer sky;

	// Use this for initialization
	void Start () {
		sky = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		 // PingPong at 0.3x speed runs 0 to 1 and back, so one full cycle takes about 6.7 seconds.
		 sky.color = Color.Lerp(colorA, colorB, Mathf.PingPong(Time.time * 0.3f, 1));
	}
}
