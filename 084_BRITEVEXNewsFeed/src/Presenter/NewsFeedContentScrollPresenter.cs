/*
 * Shows the news feed items as a paged table in which each item model becomes one row view, and
 * only the item on the current page is in focus and reacts to taps. Left and right swipes ask the
 * shared scroll handler to change page. The handler's page change comes back through the base
 * class as ScrollToPage, which moves the table, focuses the new page's item when the scroll ends,
 * and logs video stop and start. Taps are handled only after EnableScrollControls is called.
 * Disposal cancels pending video logging and detaches the table handlers.
 */
using System;
using System.Linq;
using System.Threading;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext.Components;
using Monosyne.Graphics.Assets;
using Monosyne.Input;
using Monosyne.MVC;
using Monosyne.Scene.ClassicV3;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI.ModelView;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Scroll;
using SM.Data.Heap;
using BRITEVEX.InApp.Actions.DefinitionStrategies.Default;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Analytics;
using BRITEVEX.NewsFeed.API.Model;
using BRITEVEX.NewsFeed.Cache;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.Presenter.Item;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.NewsFeed.View;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;
using BRITEVEX.Presenters.Presenter.Messaging;

namespace BRITEVEX.NewsFeed.Presenter
{
    public class NewsFeedContentScrollPresenter : NewsFeedScrollPresenterBase<INewsFeedContentScrollView>, INewsFeedScrollable
    {
        private readonly IUIFactory _uiFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly NewsFeedCoinsContainersRepository _coinsContainersRepository;
        private readonly NewsFeedTableNode _tableNode;

        /// <summary>
        /// Vertical shift that centres a row in the scroll area; it is added to a row's position
        /// every time the table is moved to a page.
        /// </summary>
        private readonly Vector2D _contentOffset;
        /// <summary>
        /// Item models in page order; a page number from ScrollHandler indexes this array directly.
        /// </summary>
        private readonly NewsFeedItemModelBase[] _models;
        /// <summary>
        /// Image in-app items and the first bonus item are cached once, so focus logging and
        /// UpdateMessageSeen do not filter the models again.
        /// </summary>
        private readonly NewsFeedImageInAppItemModel[] _inAppItems;
        private readonly NewsFeedRegularBonusModel _bonusItem;
        private readonly NewsFeedEventStreamLogger _eventStreamLogger;
        private WrappedListModel<NewsFeedItemModelBase> _listModels;

        /// <summary>
        /// Cancelled when the view is disposed; its token is passed to video-start logging.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _lifecycleCts;
        private readonly CancellationToken _popupCancellationToken;

        /// <summary>
        /// The empty default handlers let both events be raised without null checks.
        /// </summary>
        public event Action<UserMessageModel> ItemClicked = a => { };
        public event Action<NewsFeedRegularBonusModel> BonusCollectClicked = a => { };

        public NewsFeedContentScrollPresenter(PresenterParameters parameters, NewsFeedItemModelBase[] items, NewsFeedScrollHandler scrollHandler, NewsFeedAutoScrollHandler autoScrollHandler, CancellationToken popupCancellationToken, IPresenterFactory presenterFactory, IUIFactory uiFactory, ICommandFactory commandFactory, NewsFeedEventStreamLogger eventStreamLogger, NewsFeedCoinsContainersRepository coinsContainersRepository)
            : base(parameters, scrollHandler, autoScrollHandler)
        {
            _uiFactory = uiFactory;
            _commandFactory = commandFactory;
            _eventStreamLogger = eventStreamLogger;
            _presenterFactory = presenterFactory;
            _coinsContainersRepository = coinsContainersRepository;
            _popupCancellationToken = popupCancellationToken;
            _models = items;
            _lifecycleCts = new RepeatableCancellationTokenSource();
            // Build attaches the swipe and scroll-finished handlers; the table stays disabled
            // until EnableScrollControls or the first finished scroll.
            _tableNode = Build();
            _tableNode.Disabled = true;
            View.AddContentScroll(_tableNode);
            _inAppItems = items.OfType<NewsFeedImageInAppItemModel>().ToArray();
            _bonusItem = items.OfType<NewsFeedRegularBonusModel>().FirstOrDefault();
            // The data model must be assigned before RowHeight and RowVisualPos are read below.
            AddInApps(items);
            // Centres row 0 in the scroll area: with a scroll height of 800 and a first row 600
            // high, the offset is -(800 - 600) / 2 = -100.
            _contentOffset = new Vector2D(0, -(View.ContentScrollSize.Height - _tableNode.RowHeight(0)) / 2.0f);
            _tableNode.ContentOffset = new Vector2D(0, _tableNode.RowVisualPos(0)) + _contentOffset;
        }

        protected override void ScrollToPage(int index, bool ease = true)
        {
            // Taps are blocked while the table moves; ScrollFinished enables it again.
            _tableNode.Disabled = true;
            var contentOffset = new Vector2D(0, _tableNode.RowVisualPos(index)) + _contentOffset;
            // Called without an argument, every item loses focus until ScrollFinished focuses the
            // new page.
            ChangeElementInFocus();
            if (ease)
            {
                // An eased scroll ends by raising ScrollToBehaviour.ScrollFinished, which Build
                // subscribed to ScrollFinished.
                _tableNode.ScrollTo(contentOffset);
            }
            else
            {
                _tableNode.ContentOffset = contentOffset;
                // An instant jump raises no finished event, so the handler is called directly to
                // restore focus and taps.
                ScrollFinished();
            }
            // WrapLogging passes only video items on, and skips page numbers the data model lacks.
            TryLogStopVideo(ScrollHandler.PreviousPageIndex);
            TryLogStartVideo(ScrollHandler.CurrentPageIndex);
        }

        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // Stops any video-start logging that still holds the lifecycle token.
            _lifecycleCts.Cancel();
            _tableNode.TouchUp -= TableNodeOnIndexTouch;
            _tableNode.TouchEvent -= HandleScroll;
            _tableNode.ScrollToBehaviour.ScrollFinished -= ScrollFinished;
        }

        private void TableNodeOnIndexTouch(Index index, Point point)
        {
            // A column outside the data model is logged as a warning and the tap is dropped.
            if (index.Column < 0 || index.Column >= _tableNode.DataModel.ColumnsCount)
            {
                Log.Warn("Invalid column index " + index.Column);
                return;
            }
            // Taps on an item model that is not in focus are ignored, so only the page whose
            // scroll has finished reacts.
            if(_tableNode.DataModel.Data(index) is NewsFeedItemModelBase data && !data.InFocus)
                return;
            // A collectible bonus is marked unavailable before the event is raised, then its row
            // is invalidated so it redraws; no ItemClicked follows.
            if (_tableNode.DataModel.Data(index) is NewsFeedRegularBonusModel bonus && bonus.BonusCollectible)
            {
                bonus.BonusAvailable = false;
                BonusCollectClicked(bonus);
                _listModels?.Invalidate(index);
                return;
            }
            if (_tableNode.DataModel.Data(index) is NewsFeedImageInAppItemModel imageItemModel)
            {
                // The CTA request is sent before ItemClicked listeners are told.
                HandleMultipleCta(point, imageItemModel.MessageModel);
                ItemClicked(imageItemModel.MessageModel);
            }

            if (_tableNode.DataModel.Data(index) is NewsFeedVideoInAppItemModel videoItemModel)
            {
                ItemClicked(videoItemModel.MessageModel);
            }
        }

        private void HandleMultipleCta(Point point, UserMessageModel messageModel)
        {
            // The tapped area is one row's share of the content height at the table's position.
            // For example, content 2400 high with 3 rows gives a rectangle 800 high.
            var topLeft = new Point((int)_tableNode.TransformModel.Position.X, (int)_tableNode.TransformModel.Position.Y);
            var size = new Size(_tableNode.ContentSize.Width, _tableNode.ContentSize.Height / _tableNode.DataModel.RowsCount);
            var buttonRect = new Rectangle(topLeft, size);

            var definer = _commandFactory.Get<IDefineInAppActionByTouchAreaCommand>();
            var sender = _commandFactory.Get<ISendInAppUserActionRequestCommand>();

            // The definer picks which CTA of the message the point falls on, and that index is
            // sent with the message id and action.
            var localCtaIndex = definer.Execute(messageModel, buttonRect, point);
            sender.Execute(messageModel.Id, localCtaIndex, messageModel.Data.Action);
        }

        private NewsFeedTableNode Build()
        {
            // Each model type is mapped to a view type, and each view type gets a factory that
            // also attaches its presenters.
            var dataViewBinding = new DataViewBindingEx();
            dataViewBinding.Bind<NewsFeedImageInAppItemModel, NewsFeedMessageImageItem>();
            dataViewBinding.Bind<NewsFeedBundleInAppItemModel, NewsFeedMessageImageWithCoinsItem>();
            dataViewBinding.Bind<NewsFeedVideoInAppItemModel, NewsFeedMessageVideoContentItem>();
            dataViewBinding.Bind<NewsFeedRegularBonusModel, NewsFeedMessageContentBonusItem>();
            dataViewBinding.RegisterViewFactory(ScrollItemFactory<NewsFeedMessageImageItem>);
            dataViewBinding.RegisterViewFactory(ScrollItemWithBundleFactory);
            dataViewBinding.RegisterViewFactory(ScrollVideoItemFactory);
            dataViewBinding.RegisterViewFactory(() => _uiFactory.CreateAndInitialize<NewsFeedMessageContentBonusItem>());
            var table = InitTableNode(dataViewBinding);
            // Free dragging is turned off, so pages change only through swipes in HandleScroll and
            // through ScrollToPage.
            table.ScrollBehaviour = new NoScrollBehavior();

            table.TouchEvent += HandleScroll;
            table.ScrollToBehaviour.ScrollFinished += ScrollFinished;

            return table;
        }

        private NewsFeedTableNode InitTableNode(DataViewBindingEx binding)
        {
            var table = new NewsFeedTableNode(View.GetGame, binding);
            // The table fills the scroll area. It has one column as wide as the area, and each row
            // takes the size of its item view.
            var size = new Size(View.ContentScrollSize.Width, View.ContentScrollSize.Height);
            table.BoundingRect = new Rectangle(size);
            table.DefaultColumnWidth = size.Width;
            table.DefaultRowResizeMode = ResizeMode.FollowItem;

            return table;
        }

        private NewsFeedMessageVideoContentItem ScrollVideoItemFactory()
        {
            var item = _uiFactory.CreateAndInitialize<NewsFeedMessageVideoContentItem>();
            // The video presenter is given the auto-scroll handler.
            _presenterFactory.CreateWithParameters<NewsFeedVideoContentPresenter, INewsFeedVideoContentView>(item, AutoScrollHandler);
            return item;
        }


        private T ScrollItemFactory<T>() where T : NewsFeedMessageImageItem
        {
            // Every image item, including the bundle variant, gets read-more, image-content, timer
            // and terms presenters; only the image-content presenter receives the popup
            // cancellation token.
            var item = _uiFactory.CreateAndInitialize<T>();
            _presenterFactory.CreateWithParameters<NewsFeedReadMorePresenter, INewsFeedReadMoreView>(item, AutoScrollHandler);
            _presenterFactory.CreateWithParameters<NewsFeedImageContentPresenter, INewsFeedImageContentView>(item, _popupCancellationToken);
            _presenterFactory.Create<NewsFeedTimerPresenter, INewsFeedTimerView>(item);
            _presenterFactory.Create<NewsFeedTermsPresenter, INewsFeedTermsView>(item);

            return item;
        }

        private NewsFeedMessageImageWithCoinsItem ScrollItemWithBundleFactory()
        {
            var item = ScrollItemFactory<NewsFeedMessageImageWithCoinsItem>();

            // If taking or adding a coins container throws, the message is only logged and the
            // item is returned without coins.
            try
            {
                var coinsContainerItem = _coinsContainersRepository.TryConsume();
                item.AddCoinsContainer(coinsContainerItem);
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
            }
            return item;
        }

        private void ScrollFinished()
        {
            // Focuses the model on the current page and enables taps again.
            ChangeElementInFocus(_models[ScrollHandler.CurrentPageIndex]);
            _tableNode.Disabled = false;
        }

        private void HandleScroll(WidgetNode node, AbstractTouchEvent touchEvent)
        {
            if (touchEvent is SwipeEvent swipeEvent)
            {
                // A left swipe moves forward one page and a right swipe moves back one. The change
                // runs on the next frame, not inside the touch dispatch.
                if (swipeEvent.Direction == SwipeDirection.Left)
                    View.GetGame.ExecuteOnNextFrame(() => ScrollHandler.ChangeCurrentPage(1, false));
                else if (swipeEvent.Direction == SwipeDirection.Right)
                    View.GetGame.ExecuteOnNextFrame(() => ScrollHandler.ChangeCurrentPage(-1, false));

                // Swipes in every direction are accepted, including ones that change no page.
                swipeEvent.Accept();
            }
        }

        private void ChangeElementInFocus(NewsFeedItemModelBase focusedItem = null)
        {
            // Only the given item is set in focus; null clears focus on all items.
            foreach (var modelBase in _models)
                modelBase.InFocus = focusedItem == modelBase;
            // Both the page left and the page reached are redrawn to show their new focus state.
            InvalidatePage(ScrollHandler.PreviousPageIndex);
            InvalidatePage(ScrollHandler.CurrentPageIndex);
            if (focusedItem != null)
            {
                // Only image in-app items are logged as shown; a focused video or bonus item logs
                // nothing here.
                var focusedInApp = _inAppItems.FirstOrDefault(i => i.InFocus);
                if (focusedInApp != null) LogShowMessage(focusedInApp.MessageModel);
            }
        }

        private void AddInApps(NewsFeedItemModelBase[] items)
        {
            // The model is also kept in _listModels, so bonus taps can invalidate their row.
            _listModels = new WrappedListModel<NewsFeedItemModelBase>(items, 1);
            _tableNode.DataModel = _listModels;
        }

        public void UpdateMessageSeen()
        {
            // Stays true only if every image in-app item has a ViewCount above zero; with no such
            // items it stays true. Video items are not checked.
            var allSeen = true;
            foreach (var inAppItem in _inAppItems)
            {
                if (inAppItem.ViewCount <= 0)
                {
                    allSeen = false; break;
                }
            }
            if (_bonusItem != null) _bonusItem.AllMessagesSeen = allSeen;
        }

        #region INewsFeedScrollable Members

        public TableNode TableNode => _tableNode;

        public Vector2D ContentOffset => _contentOffset;

        #endregion

        public void EnableScrollControls()
        {
            // Tap handling is attached here, not in Build, so taps before this call do nothing.
            _tableNode.TouchUp += TableNodeOnIndexTouch;
            _tableNode.Disabled = false;
        }

        private void InvalidatePage(int pageNumber)
        {
            // Page numbers outside the data model are ignored, and so is any data model other than
            // WrappedListModel.
            if (_tableNode.DataModel != null && _tableNode.DataModel.HasIndex(pageNumber))
            {
                var index = _tableNode.DataModel.Index(pageNumber);
                if (_tableNode.DataModel is WrappedListModel<NewsFeedItemModelBase> wrappedListModel)
                    wrappedListModel.Invalidate(index);
            }
        }

        private void LogShowMessage(UserMessageModel inApp)
        {
            _eventStreamLogger.LogShowNewsFeedMessage(inApp);
        }

        private void TryLogStopVideo(int pageNumber)
        {
            WrapLogging(pageNumber, LogVideoStopped);
        }

        private void TryLogStartVideo(int pageNumber)
        {
            WrapLogging(pageNumber, LogVideoStarted);
        }

        private void WrapLogging(int pageNumber, Action<NewsFeedVideoInAppItemModel> logAction)
        {
            // The page is checked against the data model before _models is indexed, and only video
            // models reach the action.
            if (_tableNode.DataModel != null && _tableNode.DataModel.HasIndex(pageNumber))
            {
                if (_models[pageNumber] is NewsFeedVideoInAppItemModel videoModel)
                {
                    logAction(videoModel);
                }
            }
        }

        private void LogVideoStarted(NewsFeedVideoInAppItemModel videoModel)
        {
            // The lifecycle token goes with the call, so disposing the view cancels this logging.
            _eventStreamLogger.LogVideoStarted(videoModel.MessageModel, _lifecycleCts.Token);
        }

        private void LogVideoStopped(NewsFeedVideoInAppItemModel videoModel)
        {
            // Also reports whether the video had finished.
            _eventStreamLogger.LogVideoStopped(videoModel.MessageModel, videoModel.Finished);
        }

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(NewsFeedContentScrollPresenter));
    }
}
