using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message dialog: a tip has one OK button, a question Yes and No. Yes sends the ok method to
/// the asking object, closing sends the close method; an empty name sends nothing.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    private static InfoWindowsCtrl instance;

    public GameObject infoPanel;

    public Text infoText;

    public GameObject okButton;

    public GameObject yesButton;

    public GameObject noButton;

    private GameObject target;

    private string okMethod;

    private string closeMethod;

    private void Awake()
    {
        instance = this;
    }

    public static void AddInfo(GameObject target, string info, string okMethod, bool isTip, string closeMethod)
    {
        instance.target = target;
        instance.okMethod = okMethod;
        instance.closeMethod = closeMethod;
        instance.infoText.text = info;
        instance.okButton.SetActive(isTip);
        instance.yesButton.SetActive(!isTip);
        instance.noButton.SetActive(!isTip);
        instance.infoPanel.SetActive(true);
    }

    public void OnYes()
    {
        Answer(okMethod);
    }

    public void OnClose()
    {
        Answer(closeMethod);
    }

    private void Answer(string method)
    {
        infoPanel.SetActive(false);
        if (!string.IsNullOrEmpty(method))
        {
            target.SendMessage(method);
        }
    }
}
