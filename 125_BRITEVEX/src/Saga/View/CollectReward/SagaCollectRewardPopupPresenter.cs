/*
 * Presenter for the reward popup. AddRewards stores the rewards, builds one item view per SkuModel
 * through the icon factory, then puts each view into the reward container with the same index and
 * shows it. The number of rewards selects the show and hide state names, so only counts 1 to 3 get
 * an animation; other counts skip the lookup. AddRewards must run before the view raises Opened or
 * StartClosing, because both handlers read _rewardsModels.Length.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.Saga.View.CollectReward
{
	public class SagaCollectRewardPopupPresenter : PresenterBase<ISagaCollectRewardPopup>
	{
		private readonly ISkuIconFactory _skuIconFactory;

		private CancellationToken _controllerToken;
		private SkuModel[] _rewardsModels;

		/// <summary>
		/// Both maps are keyed by reward count, and the state names come from the view, so the
		/// popup's scene defines the actual animation states.
		/// </summary>
		private readonly Dictionary<int, string> _itemHolderShowStates;
		private readonly Dictionary<int, string> _itemHolderHideStates;

		public SagaCollectRewardPopupPresenter(PresenterParameters parameters, ISkuIconFactory skuIconFactory)
			: base(parameters)
		{
			_skuIconFactory = skuIconFactory;

			_itemHolderShowStates = new Dictionary<int, string>
			{
				{ 1, View.SingleRewardShowState },
				{ 2, View.TwoRewardsShowState },
				{ 3, View.ThreeRewardsShowState },
			};

			_itemHolderHideStates = new Dictionary<int, string>
			{
				{ 1, View.SingleRewardHideState },
				{ 2, View.TwoRewardsHideState },
				{ 3, View.ThreeRewardsHideState },
			};

			View.StartClosing += OnStartClosing;
			View.Opened += OnStartShowPrize;
		}

		private void OnStartShowPrize()
		{
			string showState;
			if (_itemHolderShowStates.TryGetValue(_rewardsModels.Length, out showState))
			{
				View.SetItemHolderState(showState);
			}
		}

		public Task<bool> AddRewards(SkuModel[] rewardsModels, string assetKey, CancellationToken token)
		{
			_controllerToken = token;
			_rewardsModels = rewardsModels;

			// The factory call is wrapped and chained to AddRewardItems, whose bool becomes the
			// result of the returned task.
			return Observable.FromAsync(() =>
				{
					return _skuIconFactory.CreateManyWithViewAsync<SagaRewardItemView, SkuModel>(_rewardsModels, assetKey, token);
				})
				.Then(AddRewardItems, token);
		}

		private Task<bool> AddRewardItems(SagaRewardItemView[] rewardItemViews)
		{
			for(int i = 0; i < rewardItemViews.Length; i++)
			{
				// Views go into containers with the same index, so the number of views must not
				// exceed RewardContainers.Length.
				View.RewardContainers[i].AddChild(rewardItemViews[i].View);
				rewardItemViews[i].Show();
			}

			// The result is true only if at least one item view was created.
			return Task.FromResult(rewardItemViews.Length > 0);
		}

		private async void OnStartClosing()
		{
			string hideState;
			// The hide animation is awaited so the popup closes only after it has finished; if no
			// state exists for the count, the popup closes at once.
			if (_itemHolderHideStates.TryGetValue(_rewardsModels.Length, out hideState))
			{
				await View.SetItemHolderStateAsync(hideState);
			}

			View.ClosePopup();
		}

		protected override void OnViewDispose()
		{
			View.StartClosing -= OnStartClosing;

			View.RewardContainers
				.Each(c => c.RemoveAllChildren());

			base.OnViewDispose();
		}
	}
}
