/*
 * Shows a button's state by swapping its Image sprite from icons: index 0 is normal, 1 is
 * selected, and ChangeTo takes any index. The Image is fetched once on first use. The static
 * helpers apply the same change to every non-null button in a list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TwoStateButton : MonoBehaviour {
    public string buttonName;
    public Sprite[] icons;
	private Image _Image;

	public Image GetImage
	{
		get
		{
			if (_Image==null)
			{
				_Image = GetComponent<Image>();
			}
			return _Image;
		}
	} 

	[ContextMenu("ChangeToNormal")]
	public void ChangeToNormal()
	{
		GetImage.sprite = icons[0];
	}

	[ContextMenu("ChangeToSelect")]
	public void ChangeToSelect()
	{
		GetImage.sprite = icons[1];
	}
	
	public void ChangeTo(int id)
	{
		GetImage.sprite = icons[id];
	}

	public static void ChangeToNormal(List<TwoStateButton> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null)
			{
				list[i].ChangeToNormal();
			}
		}
	}

	public static void ChangeToSelect(List<TwoStateButton> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null)
			{
				list[i].ChangeToSelect();
			}
		}
	}
	
	public static void ChangeTo(List<TwoStateButton> list,int id)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null)
			{
				list[i].ChangeTo(id);
			}
		}
	}
	
}
