/*
 * Sizes and rotates a path segment between two points on the saga world map as a scroll-list
 * element. The view gets the angle and the length truncated to an int, and the container's
 * bounding rectangle is set to the segment's axis-aligned extent.
 */
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.UI.ContentScroll;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Model.World;
using BRITEVEX.Saga.View.Interface;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaWorldIslandPathPresenter : PresenterBase<ISagaWorldIslandPathView>, IContentScrollView<SagaWorldPathConfigModel> , IContentScrollElement
	{
		public SagaWorldIslandPathPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public AbstractNode ViewItem => ViewContainer;

		public void SetData(SagaWorldPathConfigModel data)
		{
			var angle = data.From.Angle(data.To);
			View.SetAngle(angle);

			// The distance is truncated to an int before it is used for both the view and the
			// rectangle.
			var length = (int)Vector2D.Distance(data.From, data.To);
			View.SetLength(length);

			// Angle is passed to Math.Cos and Math.Sin, so it is read as radians here; w and h can
			// be negative.
			var w = length * System.Math.Cos(angle);
			var h = length * System.Math.Sin(angle);
			
			// Taking the smaller of each component and 0 puts the rectangle's corner on the
			// segment's low side: length 100 at angle pi gives w -100, h near 0 and a rectangle at
			// (-100, 0) of width 100, height 0.
			var maxX = System.Math.Min(w, 0);
			var maxY = System.Math.Min(h, 0);

			ViewContainer.BoundingRect = new Rectangle((int)maxX, (int)maxY, (int)System.Math.Abs(w), (int)System.Math.Abs(h));
		}
	}
}
