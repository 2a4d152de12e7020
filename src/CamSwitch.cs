/*
 * Holds one mana amount, which ManaUI copies into its slider.
 */
using UnityEngine;

public class CamSwitch : MonoBehaviour
{
    public float mana;
}
