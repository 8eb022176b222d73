/*
 * Sets a news feed row's title from its bound model: right away when the availability monitor
 * reports the item as available, otherwise a loading text until the monitor's
 * NewAvailableItemIndex event reports the same Id. The presenter subscribes to that event only for
 * unavailable items, and removes the handler on each rebind and in OnViewDispose.
 */
using System;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.Presenters.Presenter;
namespace BRITEVEX.NewsFeed.Presenter.Item
{
	public class NewsFeedItemTitlePresenter : PresenterBase<INewsFeedItemTitleView>
	{
		private readonly NewsFeedItemsAvailabilityMonitor _itemsAvailabilityMonitor;

		private NewsFeedItemModelBase _currentModel;

		protected Boolean IsSelected;

		public NewsFeedItemTitlePresenter(PresenterParameters parameters, NewsFeedItemsAvailabilityMonitor itemsAvailabilityMonitor) : base(parameters)
		{
			this._itemsAvailabilityMonitor = itemsAvailabilityMonitor;
			base.View.ModelUpdated += this.OnModelUpdated;
		}

		protected override void OnViewDispose()
		{
			base.View.ModelUpdated -= this.OnModelUpdated;
			// Removing the handler has no effect when none was added, as happens for an available
			// item.
			this._itemsAvailabilityMonitor.NewAvailableItemIndex -= this.OnNewAvailableItemIndex;
			base.OnViewDispose();
		}

		protected virtual void OnModelUpdated(NewsFeedItemModelBase model)
		{
			this._currentModel = model;
			this.IsSelected = model.IsSelected;
			// Removes any earlier subscription first, so a reused row never holds more than one
			// handler.
			this._itemsAvailabilityMonitor.NewAvailableItemIndex -= this.OnNewAvailableItemIndex;
			if (this._itemsAvailabilityMonitor.IsItemAvailable(model))
			{
				// An available bonus item shows a fixed bonus text instead of model.Title.
				if (model is NewsFeedRegularBonusModel)
				{
					base.View.SetNewsFeedBonusTextToTitle();
					return;
				}
				base.View.ChangeTitleText(model.Title);
				return;
			}
			else
			{
				base.View.SetLoadingTextToTitle();
				this._itemsAvailabilityMonitor.NewAvailableItemIndex += this.OnNewAvailableItemIndex;
				return;
			}
		}

		private void OnNewAvailableItemIndex(Int32 id)
		{
			if (this._currentModel == null)
			{
				return;
			}
			// The monitor event carries an item Id, which is compared with the model's Id, not its
			// position in the list.
			if (this._currentModel.Id == id)
			{
				// When the item arrives, a bonus model gets its Title here, not the bonus text
				// used on the available path.
				base.View.ChangeTitleText(this._currentModel.Title);
			}
		}
	}
}
