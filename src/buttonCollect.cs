/*
 * Recycles collectibles. Whenever one is picked up, leaves through the killer collider, or falls
 * 1.5 camera half-heights below the camera centre, Respawn reactivates it higher up at a random x.
 */
using UnityEngine;

public class buttonCollect : MonoBehaviour
{

    public void Respawn()
    {
        gameObject.SetActive(true);
        Vector3 posiButton = transform.position;
        if (gameObject.tag == "button")
        {
            // The int cast truncates, so the rise is a whole number from 14 to 20 times 0.8; for
            // example, 17.6 becomes 17, a rise of 13.6 units.
            posiButton.y = posiButton.y + (int)Random.Range(14f, 20f) * 0.8f;
        }
        else
        {
            posiButton.y = posiButton.y + (int)Random.Range(25f, 35f) * 0.8f;
        }
        posiButton.x = Random.Range(-1.2f, 1.2f);
        transform.position = posiButton;
    }

    public void Deactivate()
    {
        this.gameObject.SetActive(false);
        Respawn();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < Camera.main.transform.position.y - Camera.main.orthographicSize * 1.5f)
        {
            Respawn();
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "killerCollider")
        {
            this.gameObject.SetActive(false);
            Respawn();
        }
    }
}
