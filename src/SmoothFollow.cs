using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The follow camera: keeps behind its target by the current preset's distance, height and angle.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public List<SmoothFollowData> presets = new List<SmoothFollowData>();
    public SmoothFollowData nowFollowData;
    private float shakeTime;
    private float shakeDuration;
    private float shakeStrength;
    private bool shakeFadeOut;

    /// <summary>
    /// Makes the preset of that name the current one; it is used by reference, so later changes to
    /// the preset move the camera at once.
    /// </summary>
    public void ChangeCamera(string cameraName)
    {
        nowFollowData = presets.Find(p => p.name == cameraName);
    }

    void LateUpdate()
    {
        if (target == null || nowFollowData == null)
            return;
        // The offset turns with the target and the preset's yaw; the pitch and roll only tilt the camera.
        Quaternion yaw = target.rotation * Quaternion.Euler(0, nowFollowData.angleOffset.y, 0);
        transform.position = target.position + yaw * new Vector3(0, nowFollowData.height, -nowFollowData.distance);
        transform.rotation = target.rotation * Quaternion.Euler(nowFollowData.angleOffset);
        // While shaking, every frame takes a new random offset of up to the strength, shrinking
        // toward the end when fadeOut is set.
        if (shakeTime > 0)
        {
            shakeTime -= Time.deltaTime;
            float strength = shakeFadeOut ? shakeStrength * Mathf.Max(shakeTime, 0) / shakeDuration : shakeStrength;
            transform.position += Random.insideUnitSphere * strength;
        }
    }

    /// <summary>
    /// Copies the given values into the preset of the same name.
    /// </summary>
    public void OverrideCamera(SmoothFollowData data)
    {
        SmoothFollowData preset = presets.Find(p => p.name == data.name);
        if (preset == null)
            return;
        preset.distance = data.distance;
        preset.height = data.height;
        preset.angleOffset = data.angleOffset;
    }

    /// <summary>
    /// Shakes the camera for duration seconds; vibrato and randomness only shape the shake of a
    /// tweened camera and are not used by this per-frame shake.
    /// </summary>
    public void ShakeCamera(float duration, float strength, int vibrato, float randomness, bool fadeOut)
    {
        shakeTime = duration;
        shakeDuration = duration;
        shakeStrength = strength;
        shakeFadeOut = fadeOut;
    }
}
