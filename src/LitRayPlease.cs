using UnityEngine;

/// <summary>
/// Draws a single bounce for preview without marking anything lit.
/// </summary>
public class LitRayPlease : MonoBehaviour
{
    public LayerMask firstMirror;
    public LayerMask secondMirror;
    public RaycastHit hitOne;
    public RaycastHit hitTwo;
    public Ray rayOne;
    public Ray rayTwo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitOne, Mathf.Infinity, firstMirror))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hitOne.distance, Color.yellow);
            rayOne = new Ray(transform.position, transform.forward);

            var refLightOne = Vector3.Reflect(rayOne.direction, hitOne.normal);
            
            // The reflected segment starts at the hit point and is as long as the incoming segment.
            Debug.DrawRay(hitOne.point, refLightOne * hitOne.distance, Color.yellow);
        }
        else
        {
            // A miss is drawn as a white ray 1000 units long.
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 1000.0f, Color.white);
        }
    }
}
