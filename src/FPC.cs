/*
 * Shows or hides the rewind camera; the level builds that camera hidden.
 */
using UnityEngine;

public class FPC : MonoBehaviour
{
    public GameObject rewindCam;

    public void RewindCamActivated()
    {
        rewindCam.SetActive(true);
    }

    public void RewindCamDeactivated()
    {
        rewindCam.SetActive(false);
    }
}
