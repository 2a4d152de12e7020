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
        
    }

    // Update is called once per frame
    void Update()
    {

        // Both arrays need at least one element before the first Update, or the indexing throws.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hitArray[0], Mathf.Infinity, layerMaskArray[0]))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hitArray[0].distance, Color.yellow);
        }
    }
}
