using UnityEngine;
using UnityEngine.SceneManagement;

public class Teleport : MonoBehaviour
{
    public Transform teleportTarget;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerStay(Collider other)
    {
        // OnTriggerStay runs per physics step, so it reads the held key rather than the frame it
        // goes down.
        if (other.tag == "Player" && Input.GetKey(KeyCode.T))
        {
            IsTeleporting();
        }
    }

    public void IsTeleporting()
    {
        // Moves the assigned Player, not the collider that triggered it.
        Player.transform.position = teleportTarget.transform.position;
        Debug.Log("fked");
    }
}
