using UnityEngine;

/// <summary>
/// The truck's hitch: the body it tows, null when none.
/// </summary>
public class PartyBus : MonoBehaviour
{
    public Rigidbody nowConnetBody;
}
