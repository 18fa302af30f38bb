using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tip widget that shows the icons of the items just bought.
/// </summary>
public class ItemsTipW : Widget
{
    public Image[] icons;

    public void SetIcons(Sprite[] sprites)
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].gameObject.SetActive(i < sprites.Length);
            if (i < sprites.Length)
                icons[i].sprite = sprites[i];
        }
    }
}
