/*
 * Wraps a TableNode for the clan user list. It swaps in new row data, re-raises content offsets as
 * Scroll, scrolls to roughly centre a row, and moves or resizes the viewport. _defaultScrollHeight
 * keeps the height last set by ChangeTableNodeHeight, so ChangeScrollHeightWithActionButton always
 * shrinks from that base instead of from an already shrunk height.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI.ModelView;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;

namespace BRITEVEX.Clans.Arena.Lobby.View.UserList
{
	public class ClanUserListScrollPresenter
	{
		private readonly TableNode _tableNode;
		public event Action<Vector2D> Scroll = delegate { };

		public ClanUserListScrollPresenter(TableNode tableNode)
		{
			_tableNode = tableNode;
			_tableNode.Scroll += vector => Scroll(vector);
			_defaultScrollHeight = _tableNode.ViewportSize.Height;
		}

		public AbstractNode View => _tableNode;

		/// <summary>
		/// Base viewport height, taken from the table at construction and replaced by each
		/// ChangeTableNodeHeight call.
		/// </summary>
		private int _defaultScrollHeight;

		public void UpdateClanUserScrollData(ClanContentItemModel[] scrollModels)
		{
			var dataModel = new WrappedListModel<ClanContentItemModel>(scrollModels, 1);
			_tableNode.DataModel = dataModel;
			// Raising Scroll with the current offset lets listeners such as the shine alpha
			// refresh after the rows change.
			Scroll(_tableNode.ContentOffset);
		}

		public void TryCenteringScrollByRowId(int itemRowId)
		{
			// Content that fits in the viewport cannot scroll, so the call is skipped.
			if (_tableNode.ContentSize.Height <= _tableNode.ViewportSize.Height)
				return;

			var firstVisibleId = GetFirstVisibleRowId(itemRowId);
			// The offset assumes every row has DefaultRowHeight: first row 7 at height 100 gives
			// 700.
			var scrollOffset = firstVisibleId * _tableNode.DefaultRowHeight;
			SetScrollContentOffset(scrollOffset);
		}

		private void SetScrollContentOffset(float offsetY)
		{
			// Kept between 0 and the content height minus the viewport height, so the last page
			// never scrolls past the end.
			offsetY = MathHelper.Clamp(offsetY, 0, _tableNode.ContentSize.Height - _tableNode.ViewportSize.Height);
			_tableNode.ContentOffset = new Vector2D(0, offsetY);
			Scroll(_tableNode.ContentOffset);
		}

		private int GetFirstVisibleRowId(int itemRowId)
		{
			// The result equals max(itemRowId - half, 0), where half is the visible count divided
			// by 2 with integer division. With 7 visible rows, half is 3: row 10 gives 7 and row 2
			// gives 0.
			var halfVisibleArea = _tableNode.CurrentVisibleItems.Count / 2;
			for (int candidateRowId = itemRowId - halfVisibleArea; candidateRowId < itemRowId; ++candidateRowId)
			{
				if (candidateRowId >= 0)
				{
					return candidateRowId;
				}
			}
			return itemRowId;
		}

		public void ChangePositionY(float value)
		{
			_tableNode.TransformModel.Position = new Vector2D(_tableNode.TransformModel.Position.X, value);
		}

		public void ChangeTableNodeHeight(float value)
		{
			// The viewport and the bounding rect both take the height truncated to int, and it
			// becomes the new base for the button shrink.
			_tableNode.ViewportSize = new Size(_tableNode.ViewportSize.Width, (int) value);
			_tableNode.BoundingRect.Height = (int) value;
			_defaultScrollHeight = _tableNode.ViewportSize.Height;
		}

		public void ChangeScrollHeightWithActionButton(int actionButtonHeight)
		{
			// Repeated calls do not stack, because each one subtracts from the stored base.
			_tableNode.ViewportSize = new Size(_tableNode.ViewportSize.Width, _defaultScrollHeight - actionButtonHeight);
		}
	}
}
