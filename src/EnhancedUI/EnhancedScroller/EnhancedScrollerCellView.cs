/*
 * Base class for the scroller's cells. Subclasses override RefreshCellView to redraw from their
 * data, and the non-serialized fields hold runtime state that is not saved with the prefab.
 */
using System;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public class EnhancedScrollerCellView : MonoBehaviour
	{
		public string cellIdentifier;

		public int cellIndex;

		[NonSerialized]
		public int dataIndex;

		[NonSerialized]
		public bool active;

		[NonSerialized]
		public EnhancedScroller parentEnhancedScroller;

		public virtual void RefreshCellView()
		{
		}
	}
}
