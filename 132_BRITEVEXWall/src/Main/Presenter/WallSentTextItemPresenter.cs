/*
 * Lays out a sent wall text row so that its bubble sits against the right edge of the area.
 */
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Main.Presenter
{
	public class WallSentTextItemPresenter : WallTextItemPresenterBase<IWallTextItem, SentTextWallMessageModel>
	{
		public WallSentTextItemPresenter(PresenterParameters parameters, int areaWidth, WallSettings wallSettings) : base(
			parameters, areaWidth, wallSettings)
		{
		}

		protected override void RefreshSize()
		{
			base.RefreshSize();
			// This runs after the base sizing, so ItemSize.Height is already the new cell height.
			View.SetMainLayoutBoundingRect(new Rectangle(0, 0, AreaWidth, ItemSize.Height));
		}

		/// <summary>
		/// With AreaWidth 600 and a 200-pixel bubble, X is 400, which puts the bubble's right edge
		/// on the area's edge.
		/// </summary>
		protected override int GetBubbleXPosition(int bubbleWidth)
		{
			return AreaWidth - bubbleWidth;
		}
	}
}
