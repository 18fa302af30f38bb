/*
 * Holds only a camera name string for a button, with no behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CarCameraButton : MonoBehaviour
{

    public string cameraName;
    
    
}
