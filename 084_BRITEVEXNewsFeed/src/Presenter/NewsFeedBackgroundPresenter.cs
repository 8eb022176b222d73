/*
 * Drives the news feed's background strip, a table whose rows are the feed items, each shown
 * either as a dynamic background with its own image content presenter or as a static background.
 * The constructor builds the table, hands it to the view and loads the items. It then fixes a
 * vertical offset from the first row's height and starts the table there. ScrollToPage reuses that
 * same offset for every page, and INewsFeedScrollable exposes the table and the offset.
 */
using System.Threading;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.Presenter.Item;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.NewsFeed.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.Presenter
{
    public class NewsFeedBackgroundPresenter : NewsFeedScrollPresenterBase<INewsFeedBackgroundView>, INewsFeedScrollable
    {
        private readonly IUIFactory _uiFactory;
        private readonly IPresenterFactory _presenterFactory;
        /// <summary>
        /// Handed to each NewsFeedImageContentPresenter that ScrollDynamicBackgroundFactory builds.
        /// </summary>
        private readonly CancellationToken _popupCancellationToken;
        private readonly TableNode _tableNode;
        /// <summary>
        /// Fixed vertical shift, set once in the constructor and added to every row position this
        /// presenter scrolls to.
        /// </summary>
        private Vector2D _offset;

        public NewsFeedBackgroundPresenter(
            PresenterParameters parameters,
            NewsFeedItemModelBase[] items,
            NewsFeedScrollHandler scrollHandler,
            NewsFeedAutoScrollHandler autoScrollHandler,
            CancellationToken popupCancellationToken,
            IUIFactory uiFactory,
            IPresenterFactory presenterFactory)
            : base(parameters, scrollHandler, autoScrollHandler)
        {
            _uiFactory = uiFactory;
            _presenterFactory = presenterFactory;
            _popupCancellationToken = popupCancellationToken;
            _tableNode = Build();
            View.AddBackgroundScroll(_tableNode);
            AddInApps(items);

            // Runs after AddInApps because it reads row 0 of the data just assigned. The shift is
            // minus half the height left over beside row 0: with a 600 high view and a 400 high
            // row, (600 - 400) / 2 gives -100, leaving equal space above and below row 0 when
            // ContentOffset marks the top of the visible area.
            _offset = new Vector2D(0, -((View.BackgroundScrollSize.Height - _tableNode.RowHeight(0)) / 2));
            _tableNode.ContentOffset = new Vector2D(0, _tableNode.RowVisualPos(0)) + _offset;
        }

        protected override void ScrollToPage(int index, bool ease = true)
        {
            // Same formula as the constructor's start position, so each page lands where row 0
            // first did.
            var position = new Vector2D(0, _tableNode.RowVisualPos(index)) + _offset;
            _tableNode.ScrollTo(position);
        }

        private TableNode Build()
        {
            // Four model types map to two view types, and each view type has its own factory
            // registered below.
            var dataViewBindings = new DataViewBindingEx();
            // Image and bundle items share the dynamic background, which gets a content presenter;
            // regular bonus and video items get the static background.
            dataViewBindings.Bind<NewsFeedImageInAppItemModel, NewsFeedBackgroundItem>();
            dataViewBindings.Bind<NewsFeedBundleInAppItemModel, NewsFeedBackgroundItem>();
            dataViewBindings.Bind<NewsFeedRegularBonusModel, NewsFeedStaticBackgroundItem>();
            dataViewBindings.Bind<NewsFeedVideoInAppItemModel, NewsFeedStaticBackgroundItem>();
            dataViewBindings.RegisterViewFactory(ScrollDynamicBackgroundFactory);
            dataViewBindings.RegisterViewFactory(StaticBackgroundFactory);

            var tableNode = ModelViewUtils.CreateTableNode(
                View.GetGame,
                dataViewBindings,
                new Size(
                        View.BackgroundScrollSize.Width,
                        View.BackgroundScrollSize.Height),
                1);
            tableNode.ScrollBehaviour = new NoScrollBehavior();
            return tableNode;
        }

        private NewsFeedBackgroundItem ScrollDynamicBackgroundFactory()
        {
            var item = _uiFactory.CreateAndInitialize<NewsFeedBackgroundItem>();
            // The returned presenter is not stored by this class; its only links are the new item
            // and the popup's cancellation token.
            _presenterFactory.CreateWithParameters<NewsFeedImageContentPresenter, INewsFeedImageContentView>(item, _popupCancellationToken);
            return item;
        }

        private NewsFeedStaticBackgroundItem StaticBackgroundFactory()
        {
            var item = _uiFactory.CreateAndInitialize<NewsFeedStaticBackgroundItem>();
            return item;
        }

        private void AddInApps(NewsFeedItemModelBase[] items)
        {
            _tableNode.DataModel = new WrappedListModel<NewsFeedItemModelBase>(items, 1);
        }

        public TableNode TableNode
        {
            get { return _tableNode; }
        }

        public Vector2D ContentOffset
        {
            // Returns the fixed offset, not the table's current ContentOffset.
            get { return _offset; }
        }

        public void EnableScrollControls()
        {

        }
    }
}
