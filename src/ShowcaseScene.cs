/*
 * Keeps one flag that OnLighted sets and OffLighted clears.
 */
using UnityEngine;

public class ShowcaseScene : MonoBehaviour
{
    public bool isLighted;

    public void OnLighted()
    {
        isLighted = true;
    }

    public void OffLighted()
    {
        isLighted = false;
    }
}
