/*
 * Switches which one of several car control UI layouts is shown by activating exactly one entry of
 * contrls.
 */
using UnityEngine;

/// <summary>
/// 作为UI的控制器 控制车辆的ui是显示手动还是按钮还是方向盘
/// </summary>
public class CarControlUI : MonoBehaviour
{

    public GameObject[] contrls;
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Hides every entry, then shows the one at id; an id outside the array throws after all
    /// entries are already hidden. The context menu items pick 0, 1 and 2.
    /// </summary>
    public void ChangeCtrl(int id)
    {
        for (int i = 0; i < contrls.Length; i++)
        {
            contrls[i].SetActive(false);
        }
        contrls[id].SetActive(true);
    }

    [ContextMenu("ChangeTo1")]
    public void ChangeTo1()
    {
        ChangeCtrl(0);
    }
    [ContextMenu("ChangeTo2")]
    public void ChangeTo2()
    {
        ChangeCtrl(1);
    }
    [ContextMenu("ChangeTo3")]
    public void ChangeTo3()
    {
        ChangeCtrl(2);
    }
}
