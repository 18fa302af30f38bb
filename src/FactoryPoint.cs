using UnityEngine;

/// <summary>
/// A factory; its BusEnter child is the entrance trigger.
/// </summary>
public class FactoryPoint : MonoBehaviour
{
}
