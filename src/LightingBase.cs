/*
 * Passes a lit state along a chain of objects. Each link that has a target and is itself lit casts
 * forward and marks the target lit when the first hit within layerMask is that target, and unlit
 * otherwise. The target reads its isShone in its own Update, so the state moves one link per
 * Update call. A link that goes dark clears its target in the same way.
 */
using UnityEngine;

public class LightingBase : MonoBehaviour
{
    [Header("Checkers")]
    public GameObject hitTarget;
    public string targetName;
    public bool haveTarget;
    public bool isShone;


    [Header("Raycast Stuff")]
    public RaycastHit hit;
    public Ray ray;
    public LayerMask layerMask;
    public float rot;
    // Start is called before the first frame update
    void Start()
    {
        // The target is looked up once by name, so it must be active at Start and carry a
        // LightingBase.
        if (haveTarget)
        {
            hitTarget = GameObject.Find(targetName);
        }
        else
        
        {
            hitTarget = null;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (haveTarget)
        {
            if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity, layerMask) && isShone)
            {
                // A hit on some other object blocks the beam and clears the target's isShone.
                if (hit.transform.gameObject.name == targetName) 
                {
                    Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hit.distance, Color.yellow);
                    hitTarget.GetComponent<LightingBase>().isShone = true;
                }
                else
                {
                    hitTarget.GetComponent<LightingBase>().isShone = false;
                }
            }
            else
            {
                Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * 1000.0f, Color.white);
                hitTarget.GetComponent<LightingBase>().isShone = false;
            }
        }
    }
}
