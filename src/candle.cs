using UnityEngine;

/// <summary>
/// Bobs vertically from its starting height.
/// </summary>
public class candle : MonoBehaviour
{
   private float initY; 
   public float vel; // velocidade da vela
   public float distance; // distancia da vela (sobe x distancia)

	// Use this for initialization
	void Start () {
		initY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		// PingPong runs 0 to distance and back, so the rise is vel times distance, e.g. vel 2 and
		// distance 0.5 give 1 unit.
		transform.position = new Vector3 (transform.position.x, initY + vel*Mathf.PingPong(Time.time, distance), transform.position.z); // movimentação para cima e para baixo
	}
}
