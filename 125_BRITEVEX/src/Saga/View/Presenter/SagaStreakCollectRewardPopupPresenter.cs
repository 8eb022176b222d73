/*
 * Fills the streak collect-reward popup with an icon for the first collected reward. SetData asks
 * the sku icon factory to build a view for each reward model asynchronously, then chains
 * AddRewardItems to place the first view in the popup's container and dispose the rest. Views kept
 * in the container are disposed when the popup's view is disposed.
 */
using SF.Common;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.ArenaRewards.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Popup;
using BRITEVEX.SkuHandler.API.Factory;
using Monosyne.Ext;
using Monosyne.Utils.Extensions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Extensions;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaStreakCollectRewardPopupPresenter : PresenterBase<ISagaStreakCollectRewardPopup>
	{
		private readonly ISkuIconFactory _skuIconFactory;

		public SagaStreakCollectRewardPopupPresenter(PresenterParameters parameters, ISkuIconFactory skuIconFactory) : base(parameters)
		{
			_skuIconFactory = skuIconFactory;
		}

		public Task<Unit> SetData(ArenaRewardModel[] collectedRewards, CancellationToken token)
		{
			// The factory call is wrapped with Observable.FromAsync and continued with Then,
			// passing the same token to both, so cancellation covers view creation and the step
			// that adds the items.
			return
				SF.Common.TaskExtensions.Then(Observable.FromAsync<SagaStreakRewardItemView[]>(
					() => _skuIconFactory.CreateManyWithViewAsync<SagaStreakRewardItemView, ArenaRewardModel>(
						collectedRewards, "saga_dynamic_skus", token)), AddRewardItems,
					token, null);
		}

		private Task<Unit> AddRewardItems(SagaStreakRewardItemView[] rewardItemViews)
		{
			// Only the first collected reward gets an icon, as the popup has one reward placeholder;
			// the views made for the others are disposed.
			var iconView = rewardItemViews.FirstOrDefault();

			// An empty reward array adds nothing, and Skip(1) then disposes nothing.
			if (iconView != null)
			{
				View.RewardIconsContainer.AddChild(iconView);
				iconView.Show();
			}

			rewardItemViews.Skip(1).DisposeAll();
			
			return Task.FromResult(Unit.Nothing);
		}

		protected override void OnViewDispose()
		{
			// Disposing the container's children before the base dispose also releases the icon
			// view added in AddRewardItems.
			View.RewardIconsContainer.RemoveAllChildren(ComponentRemoveMode.Dispose);
			base.OnViewDispose();
		}
	}
}
