/*
 * One selectable paint, wheel or image entry in the garage customisation strips. The type field
 * picks how the entry is drawn and which garage notification and callback it uses. A tap posts a
 * change notification, so the car previews the item even while it is locked. For a locked item the
 * tap also opens an unlock prompt whose handler names point at BuyYes, BuyYesByGole and
 * WatchBuyOk. A successful purchase marks the data unlocked, hides the lock and posts the change
 * again.
 */
using DarkTonic.MasterAudio;
using EnhancedUI.EnhancedScroller;
using eeGames.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class CarItemsView : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
	public enum ItemType
	{
		wheel,
		paint,
		image
	}

	public GDEItemData _data;

	public Image view;

	public GameObject lockObj;

	public ItemType type;

	public Garage garage;

	public int number;

	private int _number;

	public void SetData(GDEItemData data)
	{
		_data = data;
		RefreshCellView();
	}

	public override void RefreshCellView()
	{
		SetLock(!_data.isunlcok);
		if (type == ItemType.paint)
		{
			// Paint entries show the colour itself by tinting the image. Wheel and image entries
			// load a sprite from Resources/Icon by the item's icon name.
			view.color = _data.paintcolor;
		}
		else if (type == ItemType.wheel)
		{
			view.overrideSprite = UnityEngine.Resources.Load<Sprite>("Icon/" + _data.icon);
			view.SetNativeSize();
		}
		else
		{
			view.overrideSprite = UnityEngine.Resources.Load<Sprite>("Icon/" + _data.icon);
			view.SetNativeSize();
		}
	}

	public void SetLock(bool isLock = true)
	{
		lockObj.SetActive(isLock);
	}

	public void OnClick()
    {
        if (_data.isunlcok)
        {
			WatchAdToUnlockItem.CloseInfo();
		}
        else {
            if (type == ItemType.paint)
            {
                // These strings match the private method names below, so renaming one of those
                // methods means changing the string too.
                WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this paint?", _data.money.ToString(), "BuyYes", "WatchBuyOk");
            }
            if (type == ItemType.wheel)
            {
                WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this tyre?", _data.money.ToString(), "BuyYes", "WatchBuyOk");
            }
            if (type == ItemType.image)
            {
                WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this image?", _data.money.ToString(), "BuyYesByGole", "WatchBuyOk");
            }
        }
		// Runs whether or not the item is unlocked, so the preview follows every tap.
		ChangeData();
	}

	private void ChangeData()
	{
		if (type == ItemType.paint)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
		}
		if (type == ItemType.wheel)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
		}
		if (type == ItemType.image)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeImage");
		}
	}

	private void WatchBuyOk()
	{
		_data.isunlcok = true;
		SetLock(false);
		ChangeData();
		MasterAudio.PlaySound("Buy");
	}

	private void BuyYes()
	{
		// Coins are spent here. A balance equal to the price is enough and leaves 0.
		if (Main.Sington().GetUserData().money >= _data.money)
		{
			Main.Sington().GetUserData().money -= _data.money;
			_data.isunlcok = true;
			SetLock(false);
			ChangeData();
			MasterAudio.PlaySound("Buy");
		}
		else
		{
			// On a shortfall the info window is given GoShop and OnClick as handler names.
			InfoWindowsCtrl.AddInfo(gameObject, "Not enough coins!\nDo you wanna buy some?", "GoShop", false, "OnClick");
		}
	}

	private void BuyYesByGole()
	{
		// Image entries are paid in gold rather than coins, with the same rule that an equal
		// balance is enough.
		if (Main.Sington().GetUserData().gold >= _data.money)
        {
            Main.Sington().GetUserData().gold -= _data.money;
            _data.isunlcok = true;
			SetLock(false);
			ChangeData();
			MasterAudio.PlaySound("Buy");
		}
		else
		{
			InfoWindowsCtrl.AddInfo(gameObject, "Not enough gold!", string.Empty, true, "FreashPage");
		}
	}

	private void GoShop()
	{
		WidgetManager.Instance.Push(WidgetName.ShopPanle, true);
	}

	private void FreashPage()
	{
		JumpOver();
	}

	public void OnClick_Jump()
	{
		int num = base.dataIndex - base.parentEnhancedScroller.centerNumber;
		if (num < 0)
		{
			num = base.dataIndex - base.parentEnhancedScroller.centerNumber + base.parentEnhancedScroller.NumberOfCells;
		}
		_number = number;
		// Uses the same wrap as the car strip. For example, data index 0 with centerNumber 2 and
		// 15 cells gives -2 + 15 = 13.
		base.parentEnhancedScroller.JumpToDataIndex(num, 0f, 0f, true, EnhancedScroller.TweenType.linear, 0.2f, JumpOver);
	}

	public void JumpOver()
	{
		if (type == ItemType.paint)
		{
			garage.PaintDragEnd(_number);
		}
		if (type == ItemType.wheel)
		{
			garage.WheelDragEnd(_number);
		}
		if (type == ItemType.image)
		{
			garage.ImageDragEnd(_number);
		}
	}
}
