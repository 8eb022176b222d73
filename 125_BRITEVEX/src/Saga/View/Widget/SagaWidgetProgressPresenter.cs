/*
 * Shows saga star progress on the lobby widget as "current/target" text plus a progress bar.
 * Values are either set directly or animated from the value the view currently shows. The animator
 * runs on the view's frame pulse. One graphic handler lets a downloaded image replace the points
 * star, and no texts are customizable.
 */
namespace BRITEVEX.Saga.View.Widget
{
	using System.Collections.Generic;
	using System.IO;
	using Monosyne.Ext.Utils;
	using SF.Common.UI.Controls.V3.Factory;
	using Presenters.Presenter;
	using DynamicAssets.API;

	public class SagaWidgetProgressPresenter : PresenterBase<ISagaWidgetProgressView>, ICustomizableViewItem
	{
		private const int AnimationDuration = 1500;
		private readonly IAnimator _valueAnimator;
		private readonly Dictionary<string, System.Action<Stream>> _customGraphicAssetsHandlers;
		private readonly Dictionary<string, System.Action<string>> _customTextsAssetsHandlers = new Dictionary<string, System.Action<string>>();

		public SagaWidgetProgressPresenter(PresenterParameters parameters, IAnimatorFactory animatorFactory) : base(parameters)
		{
			_valueAnimator = animatorFactory.Create(View.FramePulse);

			_customGraphicAssetsHandlers = new Dictionary<string, System.Action<Stream>>
			                               {
				                               { "pointsWidget", View.CustomizePoints },
			                               };
		}

		public void UpdateStarsProgress(int currentValue, int targetValue)
		{
			View.SetStarsProgressText($"{currentValue}/{targetValue}");
			View.SetStarsProgressAmount(currentValue, targetValue);
		}

		public void UpdateStarsProgressWithAnimation(int currentValue, int targetValue, System.Action onDone)
		{
			// Starts from View.CurrentVisibleProgress, which is the last value given to
			// SetStarsProgressAmount, so a repeated call continues from where the bar is now. The
			// text truncates each interpolated float; for example, a value of 7.8 with a target of
			// 10 shows "7/10" while the bar receives 7.8. onDone is handed to the animator
			// unchanged.
			_valueAnimator.LinearInterpolationWithDone(AnimationDuration,
			                                           View.CurrentVisibleProgress, currentValue,
			                                           current =>
			                                           {
				                                           View.SetStarsProgressText($"{(int)current}/{targetValue}");
				                                           View.SetStarsProgressAmount(current, targetValue);

			                                           },
			                                           null, onDone);
		}

		public Dictionary<string, System.Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
		public Dictionary<string, System.Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;
	}
}
