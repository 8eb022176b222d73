/*
 * Connects the finish view with the popup model. Model events start the finish animation, show the
 * finish view and hide it, while view events report the collect click and the end of hiding back
 * to the model. The coins amount is set once, at construction.
 */
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Presenter
{
	public class LevelMapPopupFinishPresenter : PresenterBase<ILevelMapFinishView>
	{
		private readonly LevelMapPopupViewModel _popupModel;

		public LevelMapPopupFinishPresenter(PresenterParameters parameters, LevelMapPopupViewModel popupModel) : base(parameters)
		{
			_popupModel = popupModel;

			_popupModel.JumpingFinished += View.StartFinishViewAnimation;
			_popupModel.ShowFinishView += View.ShowFinishView;
			View.CollectClicked += OnFinishCollected;
			View.HideFinishViewCompleted += _popupModel.FireHideFinishViewCompleted;
			_popupModel.FinishRoadRequested += View.HideFinishView;
			
			View.SetFinishCoinsValue(_popupModel.FinishCoinsAmount);
		}

		private void OnFinishCollected()
		{
			// The handler removes itself, so further clicks do not raise FireFinishCollected
			// again.
			View.CollectClicked -= OnFinishCollected;
			_popupModel.FireFinishCollected(View.FinishCoinsRootPoint);
		}

		protected override void OnViewDispose()
		{
			_popupModel.JumpingFinished -= View.StartFinishViewAnimation;
			_popupModel.ShowFinishView -= View.ShowFinishView;
			// This removal is harmless if OnFinishCollected already unsubscribed itself, since
			// removing an absent handler does nothing.
			View.CollectClicked -= OnFinishCollected;
            View.HideFinishViewCompleted -= _popupModel.FireHideFinishViewCompleted;
            _popupModel.FinishRoadRequested -= View.HideFinishView;
			
			base.OnViewDispose();
		}
	}
}
