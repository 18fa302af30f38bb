/*
 * Each frame casts a ray of rayDistance from the ray transform along its forward axis against
 * rayLayer. The barrier object is hidden while something is hit and shown again otherwise.
 */
using UnityEngine;

public class CameraRayCaster : MonoBehaviour {

    public LayerMask rayLayer;
    public Transform ray;
    public float rayDistance = 0.5f;
	public GameObject barrier;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (DetectBarrier())
        {
            SetBarrierHide();
        }
        else
        {
            SetBarrierShow();
        }
    }

    public void SetBarrierHide()
    {
        // Checking activeSelf first means SetActive is only called when the state actually
        // changes, not every frame.
        if (barrier.activeSelf)
        {
            barrier.SetActive(false);
        }
    }
    public void SetBarrierShow()
    {
        if (!barrier.activeSelf)
        {
            barrier.SetActive(true);
        }
    }
    bool DetectBarrier()
    {
        if (Physics.Raycast(ray.position, ray.forward,  rayDistance, (int)rayLayer))
        {
            return true;
        }
        return false;
    }
}
