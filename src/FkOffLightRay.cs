/*
 * Traces a debug light beam each frame: a forward cast against layermask, then up to two mirror
 * bounces drawn from the hit points. The three methods pass results through the shared hit field,
 * and each cast overwrites it before the next method reads it. Every reflection uses ray, whose
 * direction is set once in Start from the starting forward.
 */
using UnityEngine;

public class FkOffLightRay : MonoBehaviour
{
    public LayerMask layermask;
    public RaycastHit hit;
    private Ray ray;
    // Start is called before the first frame update
    void Start()
    {
        ray = new Ray(transform.position, transform.forward);
    }

    // Update is called once per frame
    void Update()
    {
        LightSourceRay();
    }

    private void LightSourceRay()
    {
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, layermask))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.green);

            if(hit.collider != null)
            {
                ReflectedRay();
            }
        }
        else
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 100.0f, Color.red);

        }
    }

    private void ReflectedRay()
    {
        // Only colliders tagged "Mirror" reflect; any other hit ends the beam at the green
        // segment.
        if (hit.collider.tag == "Mirror")
        {
            Vector3 dir = Vector3.Reflect(ray.direction, hit.normal);
            Debug.DrawRay(hit.point, dir * 100.0f, Color.white);

            // Casts along the reflection and overwrites hit, which ReflectedRayAgain then reads.
            if (Physics.Raycast(hit.point, dir, out hit, Mathf.Infinity, layermask))
            {
                ReflectedRayAgain();
            }
        }
    }

    private void ReflectedRayAgain()
    {
        if(hit.collider.tag== "Mirror")
        {
            Vector3 dir = Vector3.Reflect(ray.direction, hit.normal);
            Debug.DrawRay(hit.point, dir * 100.0f, Color.white);
        }
    }
}
