/*
 * Follows a beam from this object through a fixed chain of five casts, each against its own layer
 * mask: the first four masks pick the mirrors in order and the last picks the goal. Each stage
 * reflects the previous segment's direction about the new hit normal and casts again from the hit
 * point. A hit on finalMirror sets that object's FinalMirror.isShone. A miss at any stage instead
 * clears isShone on whichever FinalMirror FindObjectOfType returns first. Yellow debug rays mark
 * segments that hit, and red ones mark the segment where the chain broke.
 */
using UnityEngine;

public class Lightzzzray : MonoBehaviour
{
    public LayerMask firstMirror;
    public LayerMask secondMirror;
    public LayerMask thirdMirror;
    public LayerMask fourthMirror;
    public LayerMask finalMirror;

    [Space]
    public RaycastHit hitOne;
    public RaycastHit hitTwo;
    public RaycastHit hitThree;
    public RaycastHit hitFour;
    public RaycastHit finalHit;
    [Space]
    public Ray rayOne;
    public Ray rayTwo;
    public Ray rayThree;
    public Ray rayFour;
    [Space]
    public float rotOne;
    public float rotTwo;
    public float rotThree;
    public float rotFour;
    [Space]
    public GameObject liner;
    // Start is called before the first frame update
    void Start()
    {
        // Loads the LightLine prefab from a Resources folder; Update instantiates it, so the asset
        // must exist there.
        liner = Resources.Load("LightLine", typeof(GameObject)) as GameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if(Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitOne, Mathf.Infinity, firstMirror))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hitOne.distance, Color.yellow);
            rayOne = new Ray(transform.position, transform.forward);

            var refLightOne = Vector3.Reflect(rayOne.direction, hitOne.normal);

            // Spawns a new LightLine copy at the source on every frame the first cast hits,
            // aligned with the source's rotation.
            Instantiate(liner, transform.position, transform.rotation);
            
            // Scaling the direction by 100 does not change the range, which is infinite; the cast
            // starts at the hit point.
            if(Physics.Raycast(hitOne.point, refLightOne * 100f, out hitTwo, Mathf.Infinity, secondMirror))
            {
                Debug.DrawRay(hitOne.point, refLightOne *hitTwo.distance , Color.yellow);
                // The next reflection uses the reflected beam as the incoming direction.
                rayTwo = new Ray(hitOne.point, refLightOne);

                var refLightTwo = Vector3.Reflect(rayTwo.direction, hitTwo.normal);

                // This copy goes at the first mirror's own transform, not at the hit point.
                Instantiate(liner, hitOne.transform.position, hitOne.transform.rotation);

                if(Physics.Raycast(hitTwo.point, refLightTwo * 100f, out hitThree, Mathf.Infinity, thirdMirror))
                {
                    // From the third segment on, debug rays are drawn 100 units long instead of to
                    // the hit distance.
                    Debug.DrawRay(hitTwo.point, refLightTwo *100f, Color.yellow);
                    rayThree = new Ray(hitTwo.point, refLightTwo);

                    var refLightThree = Vector3.Reflect(rayThree.direction, hitThree.normal);

                    if(Physics.Raycast(hitThree.point, refLightThree * 100f, out hitFour, Mathf.Infinity, fourthMirror))
                    {
                        Debug.DrawRay(hitThree.point, refLightThree * 100f, Color.yellow);
                        rayFour = new Ray(hitThree.point, refLightThree);

                        var refLightFour = Vector3.Reflect(rayFour.direction, hitFour.normal);

                        if(Physics.Raycast(hitFour.point, refLightFour * 100f, out finalHit, Mathf.Infinity, finalMirror))
                        {
                            Debug.DrawRay(hitFour.point, refLightFour * 100f, Color.yellow);
                            // The object hit through finalMirror needs a FinalMirror component, or
                            // this line throws.
                            finalHit.transform.gameObject.GetComponent<FinalMirror>().isShone = true;
                        }
                        else
                        {
                            Debug.DrawRay(hitFour.point, refLightFour * 100f, Color.red);
                            FindObjectOfType<FinalMirror>().isShone = false;
                        }
                    }
                    else
                    {
                        Debug.DrawRay(hitThree.point, refLightThree * 100f, Color.red);
                        FindObjectOfType<FinalMirror>().isShone = false;
                    }
                }
                else
                {
                    Debug.DrawRay(hitTwo.point, refLightTwo * 100f, Color.red);
                    FindObjectOfType<FinalMirror>().isShone = false;
                }
            }
            else
            {
                Debug.DrawRay(hitOne.point, refLightOne * 100f, Color.red);
                FindObjectOfType<FinalMirror>().isShone = false;
            }
        }
        else
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 100.0f, Color.red);
            FindObjectOfType<FinalMirror>().isShone = false;
        }
    }
}
