using UnityEngine;

public class LightingTwo : MonoBehaviour
{
    public LayerMask[] layerMaskArray;
    public RaycastHit[] hitArray;
    public Ray[] rayArray;
    public float[] rotArray;
    // Start is called before the first frame update
    void Start()
    {
        // RaycastHit is not serialized, so the hits get their array here, one a mask.
        hitArray = new RaycastHit[layerMaskArray.Length];
    }

    // Update is called once per frame
    void Update()
    {

        // layerMaskArray needs at least one element before the first Update, or the indexing throws.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitArray[0], Mathf.Infinity, layerMaskArray[0]))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hitArray[0].distance, Color.yellow);
        }
    }
}
