/*
 * Hands control back to player one: VcamSwitch turns on the camera tagged PlayerOneCamera, lets
 * the PlayerController move, and deactivates this object. Start must find both of these first.
 */
using UnityEngine;

public class VcamSeq : MonoBehaviour
{
    public GameObject VCam1;
    public GameObject p1Cam;
    public PlayerController p1;
    // Start is called before the first frame update
    void Start()
    {
        p1Cam = GameObject.FindWithTag("PlayerOneCamera");
        p1 = GameObject.Find("Player One").GetComponent<PlayerController>();
    }

    public void VcamSwitch()
    {
        Debug.Log("Finished!");
        p1Cam.SetActive(true);
        p1.canMove = true;
        Debug.Log("Can Move Now!");
        gameObject.SetActive(false);
    }
}
