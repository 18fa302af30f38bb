/*
 * Turns off the UI objects listed for the current mode in Awake, then in Start sets the "OilMap"
 * tween either to show (normal mode) or to target (free or X mode).
 */
using UnityEngine;

public class FreeModeUI : MonoBehaviour {
    //模式UI
    public GameObject[] freeModeUI;
	public GameObject[] nomalModeUI;
    public GameObject[] xModeUI;

	// Use this for initialization
	void Awake()
    {
		SetModeUI();
    }
    void Start()
    {
        SetStation();
    }
    public void SetModeUI()
    {
        // Each array lists objects to turn off in that mode; if both flags are 1, both the free
        // and X lists are turned off.
        if (ModeInfo.GetSington().IsInFreeMode())
        {
            for (int i = 0; i < freeModeUI.Length; i++)
            {
                freeModeUI[i].SetActive(false);
            }
        }
        if (ModeInfo.GetSington().IsInXMode())
        {
            for (int i = 0; i < xModeUI.Length; i++)
            {
                xModeUI[i].SetActive(false);
            }
        }
        // Normal mode means neither flag is 1, and that is the only case in which nomalModeUI is
        // hidden.
        if (ModeInfo.GetSington().IsInFreeMode() == false&&ModeInfo.GetSington().IsInXMode()==false)
        {
            for (int i = 0; i < nomalModeUI.Length; i++)
            {
                nomalModeUI[i].SetActive(false);
            }
        }
    }
    public void SetStation()
    {
        if (ModeInfo.GetSington().IsInFreeMode() == false &&ModeInfo.GetSington().IsInXMode()==false)
        {
            UITween.SetTweenShow("OilMap");
        }
        else
        {
            UITween.SetTweenTarget("OilMap");
        }
    }
}
