using UnityEngine;

/// <summary>
/// One sample of the player's position and Euler angles, for RewindV2.
/// </summary>
public class Keyframe
{
    public Vector3 position;
    public Vector3 rotation;

    public Keyframe(Vector3 position, Vector3 rotation)
    {
        this.position = position;
        this.rotation = rotation;
    }
}
