/*
 * Draws one car in the buy-car strip and handles taps on it. The icon, lock overlay and gift or
 * gold markers come from the car's data. A tap scrolls that cell into place, then tells the garage
 * which car was picked and switches the music playlist.
 */
using DarkTonic.MasterAudio;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class BuyCarItemView : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
	private GDECarData _data;

	public Image view;

	public GameObject lockObj;

	public GameObject giftImage;

	public Garage garage;

	public int number;

	public GameObject car9Sprite;

	public GameObject car9Sprite2;

	private int _number;

	public void SetData(GDECarData data)
	{
		_data = data;
		RefreshCellView();
	}

	public override void RefreshCellView()
	{
		SetLock(!_data.isunlcok);
		// Icon files are numbered from 1, so car number 0 loads Icon/CarIcons/1.
		view.overrideSprite = UnityEngine.Resources.Load<Sprite>("Icon/CarIcons/" + (_data.number + 1));
		view.SetNativeSize();
		if (_data.buycarneedrealmoney == "gift")
		{
			giftImage.SetActive(true);
		}
		else
		{
			giftImage.SetActive(false);
		}
		if (_data.buycarneedrealmoney == "gold")
		{
			SetActive(car9Sprite, true);
			SetActive(car9Sprite2, true);
		}
		else
		{
			SetActive(car9Sprite, false);
			SetActive(car9Sprite2, false);
		}
	}

	/// <summary>
	/// Null objects are ignored, and SetActive is only called when the state actually changes.
	/// </summary>
	public static void SetActive(GameObject item, bool flag)
	{
		if (item != null && item.activeSelf != flag)
		{
			item.SetActive(flag);
		}
	}

	public void SetLock(bool isLock = true)
	{
		lockObj.SetActive(isLock);
	}

	public void OnClick()
	{
		// The target is this cell's index minus centerNumber, wrapped by the cell count when
		// negative. For example, data index 1 with centerNumber 2 and 12 cells gives -1, which
		// wraps to 11.
		int num = base.dataIndex - base.parentEnhancedScroller.centerNumber;
		if (num < 0)
		{
			num = base.dataIndex - base.parentEnhancedScroller.centerNumber + base.parentEnhancedScroller.NumberOfCells;
		}
		// The scroller can reuse this view for another index while the tween runs, and GetCellView
		// then overwrites number. The tapped value is captured here so JumpOver still reports the
		// right car.
		_number = number;
		base.parentEnhancedScroller.JumpToDataIndex(num, 0f, 0f, true, EnhancedScroller.TweenType.linear, 0.2f, JumpOver);
	}

	public void JumpOver()
	{
		garage.BuyCarDragEnd(_number);
		if (_number == 0)
		{
			MasterAudio.StartPlaylist("PlaylistController", "car9");
		}
		else
		{
			MasterAudio.StartPlaylist("PlaylistController", "Cover");
		}
	}
}
