/*
 * Fills the collect popup. SetData creates one reward item view per reward model through the icon
 * factory and adds each to the popup's icon container. It then picks the sub-feature presenter
 * whose SupportedFeature matches and hands it the view, the items and the parameters. When the
 * view opens, the chosen presenter is run. Disposal unsubscribes and disposes the added item
 * views.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.Common.View.Collect;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Factory;

namespace BRITEVEX.Dashes.Rewards.View
{
	public class DashesCollectPopupPresenter : PresenterBase<IDashesCollectPopup>
	{
		private readonly DashesFeatureCollectPopupPresenterBase[] _presenters;
		private readonly ISkuIconFactory _skuIconFactory;
		private DashesRewardItemView[] _rewardsViews;

		private DashesFeatureCollectPopupPresenterBase _presenter;

		public DashesCollectPopupPresenter(DashesFeatureCollectPopupPresenterBase[] presenters,
			PresenterParameters parameters, ISkuIconFactory skuIconFactory)
			: base(parameters)
		{
			_presenters = presenters;
			_skuIconFactory = skuIconFactory;
			// This is subscribed in the constructor; if the view opens before SetData picks a
			// presenter, _presenter is null and nothing runs.
			View.Opened += OnOpened;
		}

		public Task<Unit> SetData(ArenaRewardModel[] rewardsModels, DashesCollectParameters parameters, CancellationToken token)
		{
			return Observable.FromAsync(() => _skuIconFactory.CreateManyWithViewAsync<DashesRewardItemView, ArenaRewardModel>(rewardsModels, "dashes_dynamic_skus", token))
				.Then(AddRewardItems, token)
				.Then(_ => SetInternalData(parameters, token), token);
		}

		private Task<Unit> AddRewardItems(DashesRewardItemView[] rewardItemViews)
		{
			_rewardsViews = rewardItemViews;
			// Items are added in the factory's returned order.
			_rewardsViews.Each(item => View.RewardIconsContainer.AddChild(item.View));

			return Task.FromResult(Unit.Nothing);
		}

		private void SetInternalData(DashesCollectParameters parameters, CancellationToken token)
		{
			_presenter = GetPresenter(parameters.SubFeature);
			var views = _rewardsViews
				.Cast<IDashesRewardItemView>()
				.ToArray();

			_presenter.SetData(View, views, parameters, token);
		}

		private DashesFeatureCollectPopupPresenterBase GetPresenter(DashesSubFeatureType subFeatureType)
		{
			// The first presenter with a matching feature wins; any later duplicates are ignored.
			var result = _presenters.FirstOrDefault(p => p.SupportedFeature == subFeatureType);

			// An unmatched sub-feature throws instead of leaving the popup without a presenter.
			if (result == null)
				throw new NotSupportedException($"Feature {subFeatureType} not supported");

			return result;
		}

		private void OnOpened()
		{
			_presenter?.Run();
		}

		protected override void OnViewDispose()
		{
			View.Opened -= OnOpened;
			// Removing with Dispose also disposes the reward item views added in AddRewardItems.
			View.RewardIconsContainer.RemoveAllChildren(ComponentRemoveMode.Dispose);

			base.OnViewDispose();
		}
	}
}
