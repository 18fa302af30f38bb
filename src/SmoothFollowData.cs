using System;
using UnityEngine;

/// <summary>
/// A camera preset: distance and height behind the target and the angle to it.
/// </summary>
[Serializable]
public class SmoothFollowData
{
    public string name;
    public float distance = 10;
    public float height = 5;
    public Vector3 angleOffset;

    public SmoothFollowData Copy()
    {
        return (SmoothFollowData) MemberwiseClone();
    }
}
