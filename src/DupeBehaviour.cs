using UnityEngine;

/// <summary>
/// A spawned copy of an item that sits in newParent while its player can hold it.
/// </summary>
public class DupeBehaviour : MonoBehaviour
{
    public GameObject newParent;
    public PlayerController player;

    // Update is called once per frame
    void Update()
    {
        if (player.canChild)
        {
            transform.parent = newParent.transform;
            transform.position = newParent.transform.position;
        }
        else
        {
            transform.parent = null;
        }
    }
}
