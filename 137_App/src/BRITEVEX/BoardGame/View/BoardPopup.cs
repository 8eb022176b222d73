using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// The board's screen: the background goes into the background holder and the pawn into the user item holder, and
	/// both scroll together up and down the board. The movement controls lie above the board and do not scroll. A
	/// scroll keeps the pawn between the top and bottom margins (their coefficients times a tenth of the view's height).
	/// </summary>
	public abstract class BoardPopup : PopupV3<BoardControllerResult>
	{
		private float _scrollOffset;

		protected BoardPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
		{
		}

		protected abstract WidgetNode BackgroundHolder { get; }

		protected abstract ControlNode UserItemHolder { get; }

		protected virtual float TopMarginCoefficient { get; } = 1f;

		protected virtual float BottomMarginCoefficient { get; } = 1f;

		/// <summary>
		/// Where the pawn is put, so it moves with the board.
		/// </summary>
		public ContainerNode PawnItemHolder => UserItemHolder;

		/// <summary>
		/// The size of one part of the background image: the holder's width and height.
		/// </summary>
		public Size BackgroundPartSize => BackgroundHolder.BoundingRect.Size();

		/// <summary>
		/// Whether the player can drag the board.
		/// </summary>
		public bool IsScrollTouchEnabled => BackgroundHolder.AcceptTouch;

		/// <summary>
		/// How far the board is scrolled up from its bottom, in pixels.
		/// </summary>
		public float ScrollOffset => _scrollOffset;

		public BoardPopup WithMovementControl(ContainerNode movementControl)
		{
			AddChild(movementControl);
			return this;
		}

		public BoardPopup WithBackground(ContainerNode background)
		{
			BackgroundHolder.AddChild(background);
			return this;
		}

		/// <summary>
		/// Writes each cell's number where the calculator puts it, over the background (a debug aid).
		/// </summary>
		public BoardPopup WithDebugCells(int rows, int columns, Size size, BoardMargin margins)
		{
			var calculator = new BoardPositionCalculator(rows, columns, size, margins);
			for (var cell = 1; cell <= calculator.MaxCellNumber; cell++)
			{
				var label = new BitmapTextNode(Game) { Id = "DebugCell" + cell };
				label.TextLineRenderer.Text = cell.ToString();
				label.TransformModel.Position = calculator.GetPosition(cell);
				BackgroundHolder.AddChild(label);
			}
			return this;
		}

		/// <summary>
		/// Scrolls the board so the pawn's position is in the middle of the view.
		/// </summary>
		public void MoveBoardViewToPawn(Vector2D pawnPosition)
		{
			ScrollTo(ViewHeight / 2 - pawnPosition.Y);
		}

		/// <summary>
		/// Scrolls only as far as keeps the pawn between the margins.
		/// </summary>
		public void AutoScrollTo(Vector2D pawnPosition)
		{
			var onScreen = pawnPosition.Y + _scrollOffset;
			var top = ViewHeight * TopMarginCoefficient / 10;
			var bottom = ViewHeight - ViewHeight * BottomMarginCoefficient / 10;
			if (onScreen < top)
				ScrollTo(top - pawnPosition.Y);
			else if (onScreen > bottom)
				ScrollTo(bottom - pawnPosition.Y);
		}

		public void OnScrollTouch() => BackgroundHolder.AcceptTouch = true;

		public void OffScrollTouch() => BackgroundHolder.AcceptTouch = false;

		private float ViewHeight => BoundingRect.Height;

		private void ScrollTo(float offset)
		{
			_scrollOffset = offset;
			foreach (var holder in new ContainerNode[] { BackgroundHolder, UserItemHolder })
			{
				var position = holder.TransformModel.Position;
				holder.TransformModel.Position = new Vector2D(position.X, offset);
			}
		}
	}
}
