using UnityEngine;

public class Teleportation : MonoBehaviour
{
    public Transform teleportTarget;
    // Start is called before the first frame update
    void Start()
    {
        // A scene object named TeleportPt1 must exist at Start.
        teleportTarget = GameObject.Find("TeleportPt1").transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Matches on object name rather than tag.
        if (other.name == "Player One")
        {
            other.transform.position = teleportTarget.transform.position;
        }
    }
}
