/*
 * While a collider named ParkCube is inside this trigger, the back camera angle is set to 45
 * through CarParkGameRule.single; leaving it or disabling this component sets it back to 0.
 */
using UnityEngine;

public class UseCarBackCameraTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name=="ParkCube")
        {
            CarParkGameRule.single.ChangeBackCameraAngle45();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name=="ParkCube")
        {
            CarParkGameRule.single.ChangeBackCameraAngle0();
        }
    }

    private void OnDisable()
    {
        CarParkGameRule.single.ChangeBackCameraAngle0();
    }
}
