/*
 * Feeds a looping car strip. The garage's car list is copied dataNumberMuti times into one flat
 * list, and the EnhancedScroller reads that list through the three delegate methods. Start sets
 * this object as the delegate before loading, so the scroller's first ReloadData can already ask
 * it for counts and cells. Each cell view gets its car index within one repeat, plus the scroller
 * and the garage, so a tap on it can report the chosen car back.
 */
using System;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

public class BuyCarControl : MonoBehaviour, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
{
	/// <summary>
	/// Holds dataNumberMuti back-to-back copies of garage.cars. It is only created in LoadData, so
	/// it stays null until Start has run.
	/// </summary>
	private EnhancedUI.SmallList<GameDataEditor.GDECarData> _data;

	public EnhancedUI.EnhancedScroller.EnhancedScroller scroller;

	public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellViewPrefab;

	public Garage garage;

	public float CellViewSize = 113f;

	private void Start()
	{
		scroller.Delegate = this;
		LoadData();
	}

	public void JumpTo(int item_i)
	{
		if (_data != null)
		{
			// The list repeats the cars dataNumberMuti times; as in the other strips, the jump lands
			// in the second repeat, two cells before the car so that it sits in the centre slot.
			scroller.JumpToDataIndex(item_i - 2 + _data.Count / scroller.dataNumberMuti, 0f, 0f, true, EnhancedScroller.TweenType.immediate, 0f, (Action)null);
		}
	}

	private void LoadData()
	{
		_data = new EnhancedUI.SmallList<GameDataEditor.GDECarData>();
		for (int i = 0; i < scroller.dataNumberMuti; i++)
		{
			for (int j = 0; j < garage.cars.Count; j++)
			{
				_data.Add(garage.cars[j]);
			}
		}
		scroller.ReloadData();
	}

	/// <summary>
	/// Refills the list from garage.cars in place and redraws the visible cells without rebuilding
	/// the scroller. Lock and icon changes on the cars therefore show up straight away.
	/// </summary>
	public void freshData()
	{
		if (_data != null)
		{
			_data.Clear();
			for (int i = 0; i < scroller.dataNumberMuti; i++)
			{
				for (int j = 0; j < garage.cars.Count; j++)
				{
					_data.Add(garage.cars[j]);
				}
			}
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
		BuyCarItemView obj = scroller.GetCellView(cellViewPrefab) as BuyCarItemView;
		// Example: 4 cars repeated 3 times give 12 entries, and data index 9 maps to 9 % (12 / 3)
		// = 1, the second car.
		obj.name = "Cell_" + dataIndex + "_" + dataIndex % (_data.Count / scroller.dataNumberMuti);
		obj.number = dataIndex % (_data.Count / scroller.dataNumberMuti);
		obj.parentEnhancedScroller = scroller;
		obj.garage = garage;
		obj.SetData(_data[dataIndex]);
		return obj;
	}
}
