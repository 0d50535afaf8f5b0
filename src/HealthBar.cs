using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tints the fill image by health, assuming a bar range of 0 to 10.
/// </summary>
public class HealthBar : MonoBehaviour {

    Image fill;
    public Slider healthBar;
    public Color colorA;
    public Color colorB;

	// Use this for initialization
	void Start () {
        fill = gameObject.GetComponent<Image>();
        fill.color = colorB;
        
	}
	
	// Update is called once per frame
	void Update () {
        // Health 10 gives colorB, 0 gives colorA, 5 an even mix.
        fill.color = Color.Lerp(colorA, colorB, healthBar.value/10);
        
	}
}
