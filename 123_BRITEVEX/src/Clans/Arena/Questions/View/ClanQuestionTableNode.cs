/*
 * Scrollable table of question rows with resizable row heights. On each scroll, if some visible
 * row is taller than the default, every off-screen row still taller than the default is collapsed
 * back. The offset is shifted for collapsed rows that lie above, and the content height is
 * recomputed from the real row heights.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.Utils;

namespace BRITEVEX.Clans.Arena.Questions.View
{
    public class ClanQuestionTableNode : TableNode
    {
        public ClanQuestionTableNode(Monosyne.Game game, Size holderSize, IDataViewBinding binding = null, int columns = 1)
            : base(game, binding, 0)
        {
            BoundingRect = new Rectangle(holderSize);
            // With a 600-pixel holder and one column, each column is 600 wide; the presenter later
            // overrides this with the item width.
            DefaultColumnWidth = holderSize.Width / columns;
            DefaultRowResizeMode = ResizeMode.Resizable;
            Scroll += OnScroll;
        }

        private void OnScroll(Vector2D offset)
        {
            RefreshScrollContentSize();
            var visibleIndexes = this.VisibleIndexes();
            // A visible row counts as expanded when its drawn height, truncated to int, exceeds
            // DefaultRowHeight.
            var expandedCells = visibleIndexes.FindAll(index => (int)index.VisualRect.Height > DefaultRowHeight);
            if (expandedCells.Count == 0) 
            {
                return;
            }

            var visibleExpandedRowId = expandedCells.First().Index.Row;
            var visibleRowsIds = visibleIndexes.Select(item => item.Index.Row).ToArray();
            // Every row index that is not visible gets checked, but only rows that are still
            // expanded are changed.
            Enumerable.Range(start: 0, count: DataModel.RowsCount).Except(visibleRowsIds)
                .ToArray()
                .Each(rowId => 
                {
                    SetDefaultHeightOfRow(hiddenRowId: rowId, visibleExpandedRowId: visibleExpandedRowId);                
                });
            RefreshScrollContentSize();
        }

        private void SetDefaultHeightOfRow(int hiddenRowId, int visibleExpandedRowId)
        {
            var oldExpandedRowHeight = RowHeight(hiddenRowId);
            if (oldExpandedRowHeight > DefaultRowHeight)
            {
                SetRowHeight(hiddenRowId, DefaultRowHeight);
                
                UpdateScrollOffset(oldExpandedRowId: hiddenRowId, newExpandedRowId: visibleExpandedRowId,
                    oldExpandedRowHeight);
            }
            RefreshScrollContentSize();
        }

        private void UpdateScrollOffset(int oldExpandedRowId, int newExpandedRowId, int oldExpandedRowHeight)
        {
            // Only a collapsed row above the visible expanded one moves the content, so only then
            // is the offset reduced. With default 100, a collapsed row of 250 and offset 900, the
            // new offset is 750, clamped to 0..ContentSize.Height.
            if (oldExpandedRowId < newExpandedRowId)
            {
                var newY = MathHelper.Clamp(ContentOffset.Y - oldExpandedRowHeight + DefaultRowHeight, 0, ContentSize.Height);
                ContentOffset = new Vector2D(ContentOffset.X, newY);
            }
        }

        private void RefreshScrollContentSize()
        {
            var contentHeight = 0;
            Enumerable.Range(start: 0 , count: DataModel.RowsCount).Each((model, index) =>
            {
                contentHeight += RowHeight(index);
            });
            ContentSize = new Size(ContentSize.Width, contentHeight);
        }

        protected override void Dispose(bool disposing)
        {
            Scroll -= OnScroll; 
            base.Dispose(disposing);
        }
    }
}
