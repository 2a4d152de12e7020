/*
 * Holds two audio clips for other scripts to read; no behaviour.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip manaWell;
    public AudioClip pickedUpSFX;
}
