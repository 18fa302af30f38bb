/*
 * Turns the trailer's four light objects on or off by activating or deactivating their
 * GameObjects, with one setter per light, so callers switch each light independently.
 */
using UnityEngine;

/// <summary>
/// The trailer's own signal, reversing and brake lights.
/// </summary>
public class Trailer : MonoBehaviour
{
    public GameObject leftLight;
    public GameObject rightLight;
    public GameObject reverseLight;
    public GameObject stopLight;

    public void SetLeftBackLight(bool on)
    {
        leftLight.SetActive(on);
    }

    public void SetRightBackLight(bool on)
    {
        rightLight.SetActive(on);
    }

    public void SetBackRunLight(bool on)
    {
        reverseLight.SetActive(on);
    }

    public void SetBreakLight(bool on)
    {
        stopLight.SetActive(on);
    }
}
