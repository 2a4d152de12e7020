/*
 * Sets the slider to the first CamSwitch's mana value found.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaUI : MonoBehaviour
{
    public Slider manaBar;

    public void ManaRefill()
    {
        manaBar.value = FindObjectOfType<CamSwitch>().mana;
    }
}
