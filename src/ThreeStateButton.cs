using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button whose image shows the normal or the chosen sprite.
/// </summary>
public class ThreeStateButton : MonoBehaviour
{
    public Button _button;
    public Sprite normalSprite;
    public Sprite choosedSprite;

    public void SetChoosed(bool choosed)
    {
        _button.GetComponent<Image>().sprite = choosed ? choosedSprite : normalSprite;
    }
}
