/*
 * Switches the game into and out of a factory when an object named "ParkCube" enters or leaves
 * this trigger. On entry it first advances the camera if the current one is "FristCamera", then
 * passes belongPoint to XModeManager.EnterFactory. On exit it calls ExitFactory.
 */
using UnityEngine;

public class BusEnter : MonoBehaviour
{
    public FactoryPoint belongPoint;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.name== "ParkCube")
        {
         if (CarParkGameRule.single.cameraList[CarParkGameRule.single.nowCameraIndex] == "FristCamera")
            { 
            CarParkGameRule.single.CameraNextChange();
            }
            XModeManager.instance.EnterFactory(belongPoint);
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            XModeManager.instance.ExitFactory();
        }
    }

    [ContextMenu("getBelonge")]
    public void GetFactoryPoint()
    {
        // Uses the FactoryPoint on the direct parent, so belongPoint is null when the parent has
        // none.
        belongPoint = this.transform.parent.gameObject.GetComponent<FactoryPoint>();
    }

}
