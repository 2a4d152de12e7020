using UnityEngine;

/// <summary>
/// One recorded pose, for Rewind.
/// </summary>
public class AtPointofTime
{
    public Vector3 pos;
    public Quaternion rot;

    public AtPointofTime(Vector3 pos, Quaternion rot)
    {
        this.pos = pos;
        this.rot = rot;
    }
}
