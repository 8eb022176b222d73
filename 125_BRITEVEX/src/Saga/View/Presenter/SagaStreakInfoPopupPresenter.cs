/*
 * Fills the streak info popup with six milestone rewards. SetData requires at least six reward
 * models, sets the stars count, takes the first six, and builds one icon view per reward from the
 * first sku unit of its bundle; AddRewardItems then places each view with its points value. The
 * returned task yields true only when all six views were added.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SkuHandler.API.Factory;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface;
using BRITEVEX.Saga.View.Popup;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaStreakInfoPopupPresenter : PresenterBase<ISagaStreakInfoPopup>
	{
		private const int RewardsAmount = 6;

		private readonly ISkuIconFactory _skuIconFactory;

		public SagaStreakInfoPopupPresenter(PresenterParameters parameters, ISkuIconFactory skuIconFactory)
			: base(parameters)
		{
			_skuIconFactory = skuIconFactory;
		}

		public Task<bool> SetData(
			List<DashPointsRewardModel> rewardModels, int starsAmount, CancellationToken stopToken
		)
		{
			// With fewer than six models, false is returned before the view is changed at all.
			if (rewardModels.Count < RewardsAmount)
			{
				return Task.FromResult(false);
			}

			View.SetStarsAmount(starsAmount);
			var rewards = rewardModels.Take(RewardsAmount);
			var points = rewards.Select(r => r.PointsNeeded).ToArray();

			// Only view creation observes stopToken; the continuation uses CancellationToken.None,
			// so once the views exist AddRewardItems always runs.
			return Observable.FromAsync(
				() => _skuIconFactory.CreateManyWithViewAsync<SagaStreakInfoPopupRewardItemView, BundleSkuUnitModel>(
					rewards.Select(r => r.BundleModel.AllSkuUnits.FirstOrDefault()).ToArray(), "saga_dynamic_skus",
					stopToken)).Then(views => AddRewardItems(views, points), CancellationToken.None, null);
		}

		private bool AddRewardItems(SagaStreakInfoPopupRewardItemView[] views, int[] pointsForMilestones)
		{
			if (views.Length != RewardsAmount || pointsForMilestones.Length != RewardsAmount)
				return false;

			// Stops at the first null view or refused AddReward; views added before that slot stay
			// added and shown.
			for (int i = 0; i < RewardsAmount; i++)
			{
				var view = views[i];

				if (view == null)
					return false;

				if (!View.AddReward(i, pointsForMilestones[i], view))
					return false;

				view.Show();
			}

			// Only the last milestone, index 5, has its text turned off.
			views.LastOrDefault()?.TurnOffText();

			return true;
		}
	}
}
