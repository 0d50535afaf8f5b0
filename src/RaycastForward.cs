using UnityEngine;

/// <summary>
/// Casts a ray each frame along rayVector in local space and reports any hit as isGrounded.
/// </summary>
public class RaycastForward : MonoBehaviour
{
    private RaycastHit2D hit;
    public float maxDistance;
    public Vector3 rayVector;
    public bool isGrounded;
    // Update is called once per frame
    void Update() 
    {
        // Direction is rotated by the transform, so the ray follows the object's orientation.
        Vector3 forward = transform.TransformDirection(rayVector) * maxDistance; // direção do raycast
        Debug.DrawRay(transform.position, forward, Color.green);
        
        hit = Physics2D.Raycast((Vector2) transform.position, (Vector2) forward, maxDistance); // transform da posição da pixie até os limites do forward
        if (hit)
        {
            isGrounded = true;
        }
        else
        {
            isGrounded = false;
        }
    }
}
