/*
 * Presenter for milestone items. SetData keeps the model, lets a customizer chosen by reward type
 * style the view's road icon, and then fills the view. The reaching animation is gated by the
 * model's AwaitsActivation flag, and a touch inside the view's touch area shows the tooltip.
 */
using Monosyne;
using BRITEVEX.LevelMap.Customizing;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Presenter.Items
{
	public class LevelMapMilestoneItemPresenter : LevelMapItemPresenterBase<ILevelMapMilestoneItemView>
	{
		private readonly ILevelMapMilestoneCustomizerFactory _customizerFactory;
		private LevelMapMilestoneItemViewModel _model;

		public LevelMapMilestoneItemPresenter(PresenterParameters parameters, ILevelMapMilestoneCustomizerFactory customizerFactory) : base(parameters)
		{
			_customizerFactory = customizerFactory;
		}

		public void PlayMilestoneReaching()
		{
			// SetData must have run first, since _model is read here.
			if (_model.AwaitsActivation)
			{
				// The flag is cleared before playing, so later calls for the same model do not
				// replay the animation.
				_model.AwaitsActivation = false;

				View.PlayMilestoneReaching();
			}
		}

		public override void SetData(LevelMapMilestoneItemViewModel viewModel)
		{
			_model = viewModel;
			_customizerFactory.GetMilestoneCustomizer(viewModel.RewardType)
			                  .CustomizeRoadItemIcon(View);
			View.SetData(viewModel);

			// The last milestone gets no tooltip, and while it still awaits activation its icon
			// stays hidden.
			if (viewModel.IsLast)
			{
				View.DisableTooltip();

				if (_model.AwaitsActivation)
				{
					View.HideIcon();
				}
			}
		}

		public override void HandleExternalTouch(Point touchPoint)
		{
			if (View.TouchArea.IsInPoint(touchPoint))
			{
				View.ShowTooltip();
			}
		}
	}
}
