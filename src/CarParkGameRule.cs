using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's rule: switching the camera presets, and the player's car.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;
    /// <summary>
    /// Preset names of followCamera in switching order; the first is the camera at start.
    /// </summary>
    public List<string> cameraList = new List<string>();
    public int nowCameraIndex;
    public SmoothFollow followCamera;
    public RCCCarControllerV2 userCar;

    void Awake()
    {
        single = this;
        followCamera.ChangeCamera(cameraList[nowCameraIndex]);
    }

    public void CameraNextChange()
    {
        nowCameraIndex = (nowCameraIndex + 1) % cameraList.Count;
        followCamera.ChangeCamera(cameraList[nowCameraIndex]);
    }

    public void ChangeBackCameraAngle45()
    {
        followCamera.GetComponent<CarBackCameraDeal>().useAngel = true;
    }

    public void ChangeBackCameraAngle0()
    {
        followCamera.GetComponent<CarBackCameraDeal>().useAngel = false;
    }
}
