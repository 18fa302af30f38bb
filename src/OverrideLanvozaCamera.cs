/*
 * Stores a named SmoothFollowData snapshot and hands it to a SmoothFollow through OverrideCamera;
 * the context menu item captures the current data of the first SmoothFollow found.
 */
using UnityEngine;

public class OverrideLanvozaCamera : MonoBehaviour
{
    public string cameraName;

    public SmoothFollowData cameraData;
    
    public void OverrideTargetData(SmoothFollow nowCamera)
    {
        nowCamera.OverrideCamera(cameraData);
    }

    [ContextMenu("获取当前的摄像机信息")]
    public void ReadNowCameraData()
    {
        var smoothFollow = FindObjectOfType<SmoothFollow>();
        cameraName = smoothFollow.nowFollowData.name;
        cameraData = smoothFollow.nowFollowData.Copy();
    }
    
}
