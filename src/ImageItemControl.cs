/*
 * Feeds the looping strip of images for the car currently selected in the garage. That car's
 * image_list is copied dataNumberMuti times into one flat list, which the EnhancedScroller reads
 * through the delegate methods. Each cell receives its index within one repeat, plus the scroller
 * and garage, so a tap can pass the chosen image back.
 */
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

public class ImageItemControl : MonoBehaviour, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
{
	private EnhancedUI.SmallList<GameDataEditor.GDEItemData> _data;

	public EnhancedUI.EnhancedScroller.EnhancedScroller scroller;

	public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellViewPrefab;

	public Garage garage;

	public float CellViewSize = 113f;

	private void Start()
	{
		scroller.Delegate = this;
		LoadData();
	}

	private void LoadData()
	{
		_data = new EnhancedUI.SmallList<GameDataEditor.GDEItemData>();
		for (int i = 0; i < scroller.dataNumberMuti; i++)
		{
			for (int j = 0; j < garage.cars[garage.nowCar].image_list.Count; j++)
			{
				_data.Add(garage.cars[garage.nowCar].image_list[j]);
			}
		}
		scroller.ReloadData();
	}

	public void JumpTo(int item_i)
	{
		if (_data != null)
		{
			// For example, with 6 images, JumpTo(0) targets 0 - 2 + 6 = 4, inside the second
			// repeat.
			scroller.JumpToDataIndex(item_i - 2 + _data.Count / scroller.dataNumberMuti, 0f, 0f, true, EnhancedScroller.TweenType.immediate, 0f, (Action)null);
		}
	}

	/// <summary>
	/// Refills from garage.nowCar's current image list. With reloadData true, ReloadData rebuilds
	/// all cells; otherwise RefreshActiveCellViews only redraws the visible ones.
	/// </summary>
	public void FreshView(bool reloadData = false)
	{
		if (_data != null)
		{
			_data.Clear();
			for (int i = 0; i < scroller.dataNumberMuti; i++)
			{
				for (int j = 0; j < garage.cars[garage.nowCar].image_list.Count; j++)
				{
					_data.Add(garage.cars[garage.nowCar].image_list[j]);
				}
			}
		}
		if (reloadData)
		{
			scroller.ReloadData();
		}
		scroller.RefreshActiveCellViews();
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return _data.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return CellViewSize;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		CarItemsView obj = scroller.GetCellView(cellViewPrefab) as CarItemsView;
		obj.name = "Cell_" + dataIndex + "_" + dataIndex % (_data.Count / scroller.dataNumberMuti);
		// For example, 6 images repeated 3 times give 18 cells, and data index 14 maps to 14 % 6 =
		// 2, the third image.
		obj.number = dataIndex % (_data.Count / scroller.dataNumberMuti);
		obj.parentEnhancedScroller = scroller;
		obj.garage = garage;
		obj.SetData(_data[dataIndex]);
		return obj;
	}
}
