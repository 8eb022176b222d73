/*
 * Holds the news feed's current page index and announces changes. Every move goes through
 * SetCurrentPage, which can wrap past the end to page 0. It rejects negative pages, pages outside
 * the available run of items and the page already shown. Both indices start at -1, meaning no page
 * is shown yet.
 */
using System;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.API.Contracts;
using BRITEVEX.NewsFeed.Cache;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.Presenters.Presenter;
namespace BRITEVEX.NewsFeed.Presenter.Scroll
{
	public class NewsFeedScrollHandler
	{
		private readonly NewsFeedItemModelBase[] _newsItems;

		private readonly NewsFeedItemsAvailabilityMonitor _itemsAvailabilityMonitor;

		private Int32 _currentPageIndex;

		public event Action<Int32> CurrentPageChanged = delegate { };

		public NewsFeedScrollHandler(NewsFeedItemModelBase[] newsItems, NewsFeedItemsAvailabilityMonitor itemsAvailabilityMonitor)
		{
			this._newsItems = newsItems;
			this._itemsAvailabilityMonitor = itemsAvailabilityMonitor;
			this._currentPageIndex = -1;
			this.PreviousPageIndex = -1;
		}

		public Int32 PreviousPageIndex { get; private set; }

		public Int32 CurrentPageIndex
		{
			get
			{
				return this._currentPageIndex;
			}
		}

		public Int32 NextPageIndex
		{
			get
			{
				return this._currentPageIndex + 1;
			}
		}

		public void ChangeCurrentPage(Int32 pageOffset, Boolean isLooped = false)
		{
			// Example: with 5 items, current page 4, offset 1 and looping on, page 5 wraps to 0.
			this.SetCurrentPage(this._currentPageIndex + pageOffset, isLooped);
		}

		public void SetCurrentPage(Int32 page, Boolean isLooped = false)
		{
			if (page >= this._newsItems.Length)
			{
				if (!isLooped)
				{
					return;
				}
				page = 0;
			}
			// This check runs after the wrap check, so a wrapped page is checked too. A page past
			// the available run is rejected.
			if (page >= this._itemsAvailabilityMonitor.AvailableInARowCount || this._currentPageIndex == page || page < 0)
			{
				return;
			}
			// The previous index is updated before the event fires, so handlers can read the page
			// being left.
			this.PreviousPageIndex = this._currentPageIndex;
			this._currentPageIndex = page;
			this.CurrentPageChanged(this._currentPageIndex);
		}
	}
}
