using UnityEngine;

/// <summary>
/// Destroys its own object dalaySecond seconds after Start.
/// </summary>
public class DelayDistroy : MonoBehaviour {
    public float dalaySecond = 10;
	// Use this for initialization
	void Start () {
        Destroy(this.gameObject, dalaySecond);
	}
}
