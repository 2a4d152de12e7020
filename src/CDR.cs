using UnityEngine;

/// <summary>
/// The rewind cooldown; RewindV2 only looks it up.
/// </summary>
public class CDR : MonoBehaviour
{
}
