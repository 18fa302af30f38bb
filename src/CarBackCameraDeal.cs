/*
 * Each frame, while the SmoothFollow on this object is using follow data named "CarBack", sets
 * that data's yaw offset to -45 degrees when useAngel is on and back to 0 when it is off, keeping
 * x and z.
 */
using UnityEngine;

public class CarBackCameraDeal : MonoBehaviour
{
    public bool useAngel = false;

    private SmoothFollow followcamera;
    
    void Start()
    {
        // Update reads this reference every frame, so a SmoothFollow must sit on the same object.
        followcamera = GetComponent<SmoothFollow>();
    }
    

    void Update()
    {
        if (useAngel)
        {
            if (followcamera.nowFollowData.name == "CarBack")
            {
                followcamera.nowFollowData.angleOffset = new Vector3(followcamera.nowFollowData.angleOffset.x, -45, followcamera.nowFollowData.angleOffset.z);
            }
        }
        else
        {
            if (followcamera.nowFollowData.name == "CarBack")
            {
                followcamera.nowFollowData.angleOffset = new Vector3(followcamera.nowFollowData.angleOffset.x, 0, followcamera.nowFollowData.angleOffset.z);
            }
        }
    }
}
