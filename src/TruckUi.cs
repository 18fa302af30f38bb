/*
 * Bundles references to the mobile driving HUD's widgets, so CarMachineCtrl can wire button clicks
 * and update needles, speed and gear text.
 */
using System.Collections.Generic;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public class TruckUi : MonoBehaviour {

    public TwoStateButton twoFlashButton;
    public TwoStateButton leftFlashButton;
    public TwoStateButton rightFlashButton;
    public TwoStateButton wiperButton;
    public TwoStateButton carLightButton;
    public TwoStateButton audioButton;
    public Text audioMusicText;
    public Button trumpetButton;
    public TwoStateButton engineButton;
    /// <summary>
    /// CarMachineCtrl reads AxisMultiplier here: 1 means drive, anything else reverse.
    /// </summary>
    public DpadAxis carRunDir;
    public Transform speedArrow;
    public Transform rpmArrow;
    public Transform waterArrow;
    public Text speedText;
    public Text dirText;
    /// <summary>
    /// Extra buttons that mirror the main ones through TwoStateButton's list helpers, which skip
    /// null entries.
    /// </summary>
    public List<TwoStateButton> additionTwoFlashButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionLeftFlashButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionRightFlashButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionWiperButton = new List<TwoStateButton>();
    public List<TwoStateButton> additionCarLightButton = new List<TwoStateButton>();

    
}
