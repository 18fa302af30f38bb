/*
 * Drives the free-mode entry button from ModeInfo's unlock state. When free mode is unlocked,
 * Start hides the lock overlays and shows the tip only until free mode is first entered; when it
 * is locked, Start hides the tip and fills the star-count texts. Clicking either opens the
 * purchase panel or writes the mode flags and loads the game scene. UnlockMode saves the purchase
 * and runs Start again so the screen refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeModeLockInfo : MonoBehaviour {
    public Text[] destStarNumber;
    public Text[] nowStarNumber;
    public Text[] nowAndDestStarNumber;
    public GameObject[] freeModeObj;
    public GameObject tip;
    public GameObject freeModePopPanel;
	// Use this for initialization
	public void Start ()
    {
        // With star unlocking enabled, this call can itself save the unlock once enough stars are
        // collected.
        if (ModeInfo.GetSington().UnlockFreeMode())
        {
            if (freeModeObj.Length > 0)
            {
                for (int i = 0; i < freeModeObj.Length; i++)
                {
                    freeModeObj[i].SetActive(false);
                }
            }
            // True only while free mode has never been entered and the stars reach the target, so
            // the tip disappears after the first entry.
            if (ModeInfo.GetSington().ShowCanPlayFreeMode())
            {
                if (tip != null)
                {
                    tip.SetActive(true);
                }
            }
            else
            {
                if (tip != null)
                {
                    tip.SetActive(false);
                }
            }
        }
        else
        {
            if (tip != null)
            {
                tip.SetActive(false);
            }
            SetStarNumberShow();
        }
    }
	
    // The free-mode button: enters free mode once it is unlocked, else offers the unlock.
    public void OnFreeModeClick()
    {
        if (!ModeInfo.GetSington().UnlockFreeMode())
        {
            freeModePopPanel.SetActive(true);
            return;
        }
        // Both flags are written before the scene loads so that the game scene reads IsInFreeMode
        // as true and the menu tip stays hidden afterwards.
        PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 1);
        PlayerPrefs.SetInt(ModeInfo.GetSington().HaveEnteredFreeMode, 1);
        Loading.LoadScene("ingame", "Loading");
    }

    // The purchase panel's UnlockMode: the bought unlock is kept for good.
    public void UnlockMode()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        // Running Start again now finds the saved unlock and switches to the unlocked layout.
        Start();
    }

    public void SetStarNumberShow()
    {
        int desstarNumber = Main.Sington().GetUserData().FreeModeUnockStarNumber;
        int nowStarsNumber = ModeInfo.GetSington().NowStarNumber();
        for (int i = 0; i < destStarNumber.Length; i++)
        {
            destStarNumber[i].text = desstarNumber.ToString();
        }
        for (int j = 0; j < nowStarNumber.Length; j++)
        {
            nowStarNumber[j].text = nowStarsNumber.ToString();
        }
        for (int h = 0; h < nowAndDestStarNumber.Length; h++)
        {
            // For example, 12 stars against a target of 30 shows "12/30".
            nowAndDestStarNumber[h].text = nowStarsNumber.ToString() + "/" + desstarNumber.ToString();
        }
    }
}
