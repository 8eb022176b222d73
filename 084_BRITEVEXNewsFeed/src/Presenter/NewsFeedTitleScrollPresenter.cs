/*
 * Drives the column of item titles beside the news feed and keeps it in step with the scroll
 * handler's current page. The constructor builds a table node with one title view per item model,
 * adds it to the view and shows the first row at the top. On each page change, ScrollToPage
 * selects the new page's title and deselects the previous one. It also counts a view and raises
 * MessageSeen for the in-app item being left, then scrolls the table so the new row is visible.
 * Row taps change the page only after EnableScrollControls hooks the table's touch event. Closing
 * the popup counts a view for the page still shown.
 */
using System;
using System.Linq;
using EventStreaming;
using Monosyne;
using Monosyne.Content;
using Monosyne.Glyph;
using Monosyne.Input;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.API.Contracts;
using BRITEVEX.NewsFeed.Cache;
using BRITEVEX.NewsFeed.Controller;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.Presenter.Item;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.NewsFeed.View;
using BRITEVEX.Presenters.Presenter;
using XLog;
namespace BRITEVEX.NewsFeed.Presenter
{
	public class NewsFeedTitleScrollPresenter : NewsFeedScrollPresenterBase<INewsFeedTitleScrollView>, INewsFeedScrollable
	{
		private readonly IUIFactory _uiFactory;
		private readonly IPresenterFactory _presenterFactory;
		private readonly TableNode _tableNode;
		private readonly NewsFeedItemModelBase[] _titlesList;
		private readonly NewsFeedItemsAvailabilityMonitor _itemsAvailabilityMonitor;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("NewsFeedTitleScrollPresenter");

		public event Action<Int64> MessageSeen = delegate { };

		public NewsFeedTitleScrollPresenter(PresenterParameters parameters, NewsFeedItemModelBase[] items, NewsFeedScrollHandler scrollHandler, NewsFeedAutoScrollHandler autoScrollHandler, NewsFeedItemsAvailabilityMonitor itemsAvailabilityMonitor, IUIFactory uiFactory, IPresenterFactory presenterFactory)
			: base(parameters, scrollHandler, autoScrollHandler)
		{
			this._uiFactory = uiFactory;
			this._presenterFactory = presenterFactory;
			this._itemsAvailabilityMonitor = itemsAvailabilityMonitor;
			// Build reads the view's game and title scroll size, and the resulting node must exist
			// before the view can add it.
			this._tableNode = this.Build();
			base.View.AddTitleScroll(this._tableNode);
			// The same array is indexed by the scroll handler's page indices, so the table's row n
			// and page n are the same item.
			this._titlesList = items;
			this.AddItems(items);
			base.View.PopupClosing += this.OnPopupClosing;
			// Sets the starting offset to the visual position of row 0, so the list opens at its
			// first title.
			this._tableNode.ContentOffset = new Monosyne.Vector2D(0f, this._tableNode.RowVisualPos(0));
		}

		protected override void ScrollToPage(Int32 page, Boolean ease = true)
		{
			this.UpdateSelectedItem(page);
			this.EnsureItemVisible(page);
		}

		protected override void OnViewDispose()
		{
			base.OnViewDispose();
			// Removing a handler that EnableScrollControls never added has no effect, so this is
			// fine either way.
			this._tableNode.IndexTouchUp -= this.OnTableIndexTouchUp;
		}

		private TableNode Build()
		{
			DataViewBindingEx dataViewBindingEx = new DataViewBindingEx();
			// Each of the four model types maps to the same title view type; the view factory
			// below creates those views.
			dataViewBindingEx.Bind<NewsFeedImageInAppItemModel, NewsFeedMessageTitleItem>();
			dataViewBindingEx.Bind<NewsFeedBundleInAppItemModel, NewsFeedMessageTitleItem>();
			dataViewBindingEx.Bind<NewsFeedVideoInAppItemModel, NewsFeedMessageTitleItem>();
			dataViewBindingEx.Bind<NewsFeedRegularBonusModel, NewsFeedMessageTitleItem>();
			dataViewBindingEx.RegisterViewFactory<NewsFeedMessageTitleItem>(new Func<NewsFeedMessageTitleItem>(this.ItemViewFactory));
			return ModelViewUtils.CreateTableNode(base.View.GetGame, dataViewBindingEx, new Size(base.View.TitleScrollSize.Width, base.View.TitleScrollSize.Height), 1f);
		}

		private NewsFeedMessageTitleItem ItemViewFactory()
		{
			NewsFeedMessageTitleItem newsFeedMessageTitleItem = this._uiFactory.CreateAndInitialize<NewsFeedMessageTitleItem>();
			// The auto-scroll variant of the title presenter also receives the auto-scroll
			// handler. The parameters are passed in constructor order.
			if (base.AutoScrollHandler.IsAutoScrollEnabled)
			{
				this._presenterFactory.CreateWithParameters<NewsFeedScrollableItemTitlePresenter, INewsFeedItemTitleView>(newsFeedMessageTitleItem, new object[]
				{
					this._itemsAvailabilityMonitor,
					base.AutoScrollHandler
				});
			}
			else
			{
				this._presenterFactory.CreateWithParameters<NewsFeedItemTitlePresenter, INewsFeedItemTitleView>(newsFeedMessageTitleItem, new object[]
				{
					this._itemsAvailabilityMonitor
				});
			}
			return newsFeedMessageTitleItem;
		}

		private void AddItems(NewsFeedItemModelBase[] items)
		{
			// An empty item array leaves DataModel unset; InvalidatePage checks for a null
			// DataModel for this case.
			if (items.Length == 0)
			{
				return;
			}
			// Wraps the items so that each array index becomes a table row, which the row-to-page
			// mapping relies on.
			this._tableNode.DataModel = new WrappedListModel<NewsFeedItemModelBase>(items, 1);
		}

		private void OnTableIndexTouchUp(Index index)
		{
			// A column outside the model's range is logged and the tap is ignored.
			if (index.Column < 0 || index.Column >= this._tableNode.DataModel.ColumnsCount)
			{
				Log.Warn("Invalid column index " + index.Column, null);
				return;
			}
			if (this._tableNode.DataModel.Data(index) is NewsFeedItemModelBase)
			{
				// Passing false means no wrapping, so SetCurrentPage rejects a tapped row that
				// lies past the available run of items.
				base.ScrollHandler.SetCurrentPage(index.Row, false);
			}
		}

		/// <summary>
		/// Example moving from page 2 to page 3: title 3 is selected and redrawn; title 2 is
		/// deselected, counted as viewed, reported through MessageSeen and redrawn. On the first
		/// page, PreviousPageIndex is -1, so only the selection step runs.
		/// </summary>
		private void UpdateSelectedItem(Int32 pageIndex)
		{
			this._titlesList[pageIndex].IsSelected = true;
			this.InvalidatePage(pageIndex);
			if (base.ScrollHandler.PreviousPageIndex > -1)
			{
				NewsFeedItemModelBase newsFeedItemModelBase = this._titlesList[base.ScrollHandler.PreviousPageIndex];
				newsFeedItemModelBase.IsSelected = false;
				this.UpdateInAppViewed(newsFeedItemModelBase);
				this.InvalidatePage(base.ScrollHandler.PreviousPageIndex);
			}
		}

		private void UpdateInAppViewed(NewsFeedItemModelBase itemModel)
		{
			NewsFeedInAppItemModel newsFeedInAppItemModel = itemModel as NewsFeedInAppItemModel;
			// Items that are not in-app models are neither counted nor reported.
			if (newsFeedInAppItemModel != null)
			{
				newsFeedInAppItemModel.UpdateNumberOfViews();
				this.MessageSeen(newsFeedInAppItemModel.InAppId);
			}
		}

		private void OnPopupClosing()
		{
			// -1 means no page has been shown yet, so there is nothing to count.
			if (base.ScrollHandler.CurrentPageIndex != -1)
			{
				NewsFeedItemModelBase itemModel = this._titlesList[base.ScrollHandler.CurrentPageIndex];
				this.UpdateInAppViewed(itemModel);
			}
		}

		/// <summary>
		/// Scrolls the least distance that brings the row fully into view. Example: with height 300
		/// and offset 100, the visible range is 100 to 400. A row at 420 with height 60 ends at
		/// 480, so the table scrolls to 180. A row starting at 50 scrolls the table to 50.
		/// </summary>
		private void EnsureItemVisible(Int32 page)
		{
			Int32 height = base.View.TitleScrollSize.Height;
			Int32 rowHeight = this._tableNode.RowHeight(page);
			Single y = this._tableNode.ContentOffset.Y;
			Single viewBottom = this._tableNode.ContentOffset.Y + height;
			Int32 rowTop = this._tableNode.RowVisualPos(page);
			Int32 rowBottom = rowTop + rowHeight;
			if (rowTop < y)
			{
				this._tableNode.ScrollTo(new Monosyne.Vector2D(0f, rowTop));
				return;
			}
			if (rowBottom > viewBottom)
			{
				this._tableNode.ScrollTo(new Monosyne.Vector2D(0f, rowBottom - height));
			}
		}

		public TableNode TableNode
		{
			get
			{
				return this._tableNode;
			}
		}

		public Monosyne.Vector2D ContentOffset
		{
			get
			{
				// Returns a fixed zero offset, not the table node's ContentOffset.
				return Monosyne.Vector2D.Zero;
			}
		}

		public void EnableScrollControls()
		{
			this._tableNode.IndexTouchUp += this.OnTableIndexTouchUp;
		}

		private void InvalidatePage(Int32 pageNumber)
		{
			// Does nothing when no model is set or the row does not exist, such as for an empty
			// item list.
			if (this._tableNode.DataModel != null && this._tableNode.DataModel.HasIndex(pageNumber, 0))
			{
				Index index = this._tableNode.DataModel.Index(pageNumber, 0);
				WrappedListModel<NewsFeedItemModelBase> wrappedListModel = this._tableNode.DataModel as WrappedListModel<NewsFeedItemModelBase>;
				if (wrappedListModel != null)
				{
					wrappedListModel.Invalidate(index);
				}
			}
		}
	}
}
