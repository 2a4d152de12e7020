using UnityEngine;

public class Lighting : MonoBehaviour
{
    public LayerMask layerMask;
    public RaycastHit hit;
    public float rot;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = new Ray(transform.position, transform.forward);

        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, layerMask))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);

            var refLight = Vector3.Reflect(ray.direction, hit.normal);
            // Heading of the reflected beam in degrees from +Z around Y: along +X it gives 90, along
            // +Z it gives 0.
            rot = 90-Mathf.Atan2(refLight.z, refLight.x) * Mathf.Rad2Deg;
            // Draws the reflection from the hit point, as long as the incoming segment.
            Debug.DrawRay(hit.point, refLight * hit.distance, Color.red);
            Debug.Log("Did Hit");
        }
        else
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 1000.0f, Color.white);
            Debug.Log("Did not Hit");
        }
    }
}
