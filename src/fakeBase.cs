/*
 * Tilemap that takes the active colour and drops behind other renderers, from sorting order 6 to
 * -5, while the Player is inside its trigger. It restores both on exit.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class fakeBase : MonoBehaviour {
    public Color normal;
    public Color active;
    
    Tilemap tile;
    TilemapRenderer tileRend;

	// Use this for initialization
	void Start () {
        tile = gameObject.GetComponent<Tilemap>();
        tile.color = normal;
        tileRend = gameObject.GetComponent<TilemapRenderer>();
        // Starts drawn in front at order 6.
        tileRend.sortingOrder = 6;

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            tile.color = active;
            tileRend.sortingOrder = -5;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            tile.color = normal;
            tileRend.sortingOrder = 6;
        }
    }
}
