/*
 * A one-time tip laid over a button. The first click on the target button marks it chosen, calls
 * the scene's TopBarW first-purchase handler, unhooks itself and destroys the tip object.
 */
using eeGames.Widget;
using UnityEngine;

public class GarageTip : MonoBehaviour {

    public ThreeStateButton targetButton;

    // Use this for initialization
    void Start () {
        targetButton._button.onClick.AddListener(OnClick);
	}

    public void OnClick()
    {

        Debug.Log("click first purchase");
        targetButton.SetChoosed(true);
        FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
        // The listener is removed before the destroy, so later clicks on the button no longer
        // reach this destroyed component.
        targetButton._button.onClick.RemoveListener(OnClick);
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
