// Stand-in for the EnhancedScroller package's scroller: builds every cell from its delegate and keeps a scroll position in data indices.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public class EnhancedScroller : MonoBehaviour
    {
        public enum TweenType { immediate, linear }

        // How many times the controls repeat their data, and the slot of the centre cell.
        public int dataNumberMuti = 3;
        public int centerNumber = 2;

        public IEnhancedScrollerDelegate Delegate { get; set; }

        // The data index the view is scrolled to.
        public float ScrollPosition { get; set; }

        public int NumberOfCells { get { return Delegate.GetNumberOfCells(this); } }

        readonly List<EnhancedScrollerCellView> cells = new List<EnhancedScrollerCellView>();
        float jumpFrom;
        float jumpTo;
        float jumpTime;
        float jumpElapsed;
        Action jumpComplete;
        bool jumping;

        /// <summary>
        /// Builds a view for every cell at once, while EnhancedScroller creates only the visible
        /// cells and recycles them as they scroll.
        /// </summary>
        public void ReloadData()
        {
            foreach (EnhancedScrollerCellView cell in cells)
                if (cell != null)
                    Destroy(cell.gameObject);
            cells.Clear();
            ScrollPosition = 0;
            int count = NumberOfCells;
            for (int i = 0; i < count; i++)
            {
                EnhancedScrollerCellView cell = Delegate.GetCellView(this, i, i);
                cell.dataIndex = i;
                cell.active = true;
                cell.transform.SetParent(transform, false);
                cells.Add(cell);
            }
        }

        public void RefreshActiveCellViews()
        {
            foreach (EnhancedScrollerCellView cell in cells)
                if (cell != null && cell.active)
                    cell.RefreshCellView();
        }

        /// <summary>
        /// Always instantiates a new copy, while the library first reuses a recycled view of that
        /// prefab.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            return Instantiate(cellPrefab) as EnhancedScrollerCellView;
        }

        /// <summary>
        /// The offsets and spacing flag are ignored, and the position counts data indices rather
        /// than pixels as in EnhancedScroller.
        /// </summary>
        public void JumpToDataIndex(int dataIndex, float scrollerOffset, float cellOffset, bool useSpacing, TweenType tweenType, float tweenTime, Action jumpComplete)
        {
            this.jumpComplete = jumpComplete;
            jumpFrom = ScrollPosition;
            jumpTo = dataIndex;
            jumpTime = tweenType == TweenType.immediate ? 0 : tweenTime;
            jumpElapsed = 0;
            jumping = true;
            if (jumpTime <= 0)
                EndJump();
        }

        void Update()
        {
            if (!jumping)
                return;
            jumpElapsed += Time.unscaledDeltaTime;
            if (jumpElapsed >= jumpTime)
                EndJump();
            else
                ScrollPosition = Mathf.Lerp(jumpFrom, jumpTo, jumpElapsed / jumpTime);
        }

        void EndJump()
        {
            jumping = false;
            ScrollPosition = jumpTo;
            Action complete = jumpComplete;
            jumpComplete = null;
            if (complete != null)
                complete();
        }
    }
}
