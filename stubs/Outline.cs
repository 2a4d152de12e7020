// Stand-in for the third-party outline asset: a behaviour that the scripts only turn on and off.
using UnityEngine;

public class Outline : MonoBehaviour
{
}
