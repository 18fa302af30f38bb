using UnityEngine;

/// <summary>
/// A pager: shows page nowPage of its pages and hides the others.
/// </summary>
public class SelectType1 : MonoBehaviour
{
    public GameObject[] pages;
    public int nowPage = 0;
    public int maxPage = 1;

    void Update()
    {
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].SetActive(i == nowPage);
        }
    }
}
