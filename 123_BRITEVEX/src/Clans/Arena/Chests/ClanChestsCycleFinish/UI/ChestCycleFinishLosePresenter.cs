/*
 * Builds the lose popup's content from a cycle-finish model once, in the constructor. It shows the
 * coins, the clan points progress and the points text. Close clicks are passed on as
 * OnCollectButtonClicked with the same model. The presenter never closes the popup by itself;
 * whoever handles that event is expected to call ClosePopup.
 */
using System;
using Monosyne.Ext;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
	public class ChestCycleFinishLosePresenter : PresenterBase<IChestCycleFinishLosePopup>, IChestCycleFinishPresenter
	{
		private readonly ClanChestsCycleFinishModel _model;

		public ChestCycleFinishLosePresenter(PresenterParameters parameters, ClanChestsCycleFinishModel model) : base(parameters)
		{
			_model = model;

			// The view is already available from the base constructor, so subscribing and filling
			// the view can happen here in one pass.
			Subscribe();
			Initialize();
			UpdateProgressBar();
		}

		private void Initialize()
		{
			// With no coin amount the reward text keeps whatever the scene defines.
			if (_model.CoinsAmount.HasValue)
			{
				View.UpdateCoinsRewardText(_model.CoinsAmount.Value);
			}
		}

		private void UpdateProgressBar()
		{
			var currentClanPoints = _model.CurrentClanPoints;
			var eligibleClanPoints = _model.EligibleClanPoints;

			// The ratio is capped at 1 for the bar but not for the text; for example, 150 of 100
			// points gives 1.5, so the bar shows full while the text still reads the raw counts
			// joined by "/".
			var progress = (float) currentClanPoints / (float) eligibleClanPoints;
			View.UpdateProgressBar(progress < 1 ? progress : 1f);
			View.UpdateProgressText(currentClanPoints.ToCommaSeparatedString() + "/" + eligibleClanPoints.ToCommaSeparatedString());
		}

		private void Subscribe()
		{
			View.CloseClicked += CollectButtonHandler;
		}

		private void UnSubscribe()
		{
			View.CloseClicked -= CollectButtonHandler;
		}

		private void CollectButtonHandler()
		{
			OnCollectButtonClicked(_model);
		}

		public void ClosePopup()
		{
			View.ClosePopup();
		}

		public event Action<ClanChestsCycleFinishModel> OnCollectButtonClicked = delegate { };

		/// <summary>
		/// The handler is detached before base teardown, so a disposed view no longer raises
		/// collect events.
		/// </summary>
		protected override void OnViewDispose()
		{
			UnSubscribe();
			base.OnViewDispose();
		}
	}
}
