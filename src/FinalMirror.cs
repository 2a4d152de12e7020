using UnityEngine;

public class FinalMirror : MonoBehaviour
{
    /// <summary>
    /// Set by the light ray scripts when the beam reaches this mirror.
    /// </summary>
    public bool isShone;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
