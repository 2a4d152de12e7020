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
        // OnTriggerStay runs per physics step, so the press counts only if a step runs in the
        // frame the key goes down.
        if (other.tag == "Player" && Input.GetKeyDown(KeyCode.T))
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
