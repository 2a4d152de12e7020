using UnityEngine;

/// <summary>
/// Bobs its object up and down about its start position while enabled.
/// </summary>
public class ObjectFloater : MonoBehaviour
{
    public float amplitude = 0.25f;
    public float speed = 2f;

    private Vector3 startPos;

    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = startPos;
        pos.y += Mathf.Sin(Time.time * speed) * amplitude;
        transform.position = pos;
    }
}
