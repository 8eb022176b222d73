/*
 * Runs one showing of the news feed popup and reports whether it closed or must restart. OnStart
 * takes a view-context lock and shows an overlay while CreateAndShowPopup collects in-app data
 * plus an optional regular bonus, builds the scroll items, loads the news_feed assets, creates the
 * popup and wires the background, title and content presenters to one scroll handler. The lock and
 * overlay are released before the popup is shown. Failures are logged as failed loads and end the
 * flow without a popup. Presenter events then drive seen-message updates, bonus collection and
 * in-app actions until DeInitialize unhooks everything.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Linq.Extras;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.UserMessages;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Analytics;
using BRITEVEX.NewsFeed.API.Contracts;
using BRITEVEX.NewsFeed.Cache;
using BRITEVEX.NewsFeed.Command;
using BRITEVEX.NewsFeed.Decorator;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Model.Builder;
using BRITEVEX.NewsFeed.Presenter;
using BRITEVEX.NewsFeed.Presenter.Contract;
using BRITEVEX.NewsFeed.Presenter.Scroll;
using BRITEVEX.NewsFeed.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RegularBonus.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.UserBonuses.API.Model;
using XLog;
using LogCategory = SF.Common.Logging.LogCategory;

namespace BRITEVEX.NewsFeed.Controller
{
    public class NewsFeedPopupController : ControllerWithResultBase<NewsFeedPopupResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("NewsFeedPopupController", null);

        private readonly IUIFactory                          _uiFactory;
        private readonly IPresenterFactory                   _presenterFactory;
        private readonly GenericCommandProxy                 _commandProxy;
        private readonly ICommandFactory                     _commandFactory;
        private readonly IOverlayFactory                     _overlayFactory;
        private readonly IInAppApiService                    _inAppApiService;
        private readonly IEventBusPublisher                  _eventBusPublisher;
        private readonly IRemoteAssetsHandler                _assetsHandler;
        private readonly IUserMessagesRepository             _userMessagesRepository;
        private readonly NewsFeedOpenSource                  _openSource;
        private readonly NewsFeedEventStreamLogger           _eventStreamLogger;
        private readonly NewsFeedTouchPauseHandler.Factory   _pausePresenterFactory;
        private readonly NewsFeedItemsBuilder                _itemsBuilder;
        private readonly NewsFeedCoinsContainersRepository   _coinsContainersRepository;
        private readonly INewsFeedImagesStorageMonitor       _imagesStorageMonitor;
        private readonly NewsFeedImageCacheRepositoryProxy   _imagesCache;

        /// <summary>
        /// Set only by PreparePopup; the presenter and handler fields below are set by
        /// SetupPresenters, and DeInitialize expects all of them.
        /// </summary>
        private NewsFeedPopup                                _popup;
        private NewsFeedContentScrollPresenter               _contentPresenter;
        private NewsFeedBackgroundPresenter                  _backgroundPresenter;
        private NewsFeedTitleScrollPresenter                 _titlePresenter;
        private NewsFeedTouchPauseHandler                    _pauseHandler;
        private NewsFeedAutoScrollHandler                    _autoScrollViewModel;
        private INewsFeedScrollable[]                        _scrollables;
        /// <summary>
        /// Auto-scroll events index this array by their page number.
        /// </summary>
        private NewsFeedItemModelBase[]                      _scrollItems;
        /// <summary>
        /// Set by HandleInAppAction and read once on close to pick the close reason.
        /// </summary>
        private bool                                         _wasUserAction;
        /// <summary>
        /// Logs CreationStopped if the controller is stopped while the popup is still being built;
        /// disposed before the popup is shown.
        /// </summary>
        private CancellationTokenRegistration                _popupCancellationRegistration;

        public NewsFeedPopupController(
            NewsFeedPopupControllerParameters parameters, IUIFactory uiFactory,
            IPresenterFactory presenterFactory, GenericCommandProxy commandProxy, ICommandFactory commandFactory,
            IOverlayFactory overlayFactory, IInAppApiService inAppApiService, IEventBusPublisher eventBusPublisher,
            IRemoteAssetsHandler assetsHandler, IUserMessagesRepository userMessagesRepository,
            NewsFeedEventStreamLogger eventStreamLogger, NewsFeedTouchPauseHandler.Factory pausePresenterFactory,
            NewsFeedItemsBuilder itemsBuilder, NewsFeedCoinsContainersRepository coinsContainersRepository,
            INewsFeedImagesStorageMonitor imagesStorageMonitor, NewsFeedImageCacheRepositoryProxy imagesCache)
        {
            _openSource              = parameters.OpenSource;
            _uiFactory               = uiFactory;
            _presenterFactory        = presenterFactory;
            _commandProxy            = commandProxy;
            _commandFactory          = commandFactory;
            _overlayFactory          = overlayFactory;
            _inAppApiService         = inAppApiService;
            _eventBusPublisher       = eventBusPublisher;
            _assetsHandler           = assetsHandler;
            _userMessagesRepository  = userMessagesRepository;
            _eventStreamLogger       = eventStreamLogger;
            _pausePresenterFactory   = pausePresenterFactory;
            _itemsBuilder            = itemsBuilder;
            _coinsContainersRepository = coinsContainersRepository;
            _imagesStorageMonitor    = imagesStorageMonitor;
            _imagesCache = imagesCache;

            // Empty arrays keep HandlePopupOpened's loop and the page lookups non-null until the
            // popup is built.
            _scrollables             = Array<INewsFeedScrollable>.Empty;
            _scrollItems             = Array<NewsFeedItemModelBase>.Empty;
        }

        protected override void OnInitialize() { }

        protected override async void OnStart()
        {
            // Any update to the user messages while this controller runs completes it with
            // Restart; unsubscribed in OnStop.
            _userMessagesRepository.UserMessagesUpdated += RestartPopup;

            _popupCancellationRegistration = StopToken.Register(()
                => LogFailedPopupLoad(NewsFeedFailReason.CreationStopped));
            await CreateAndShowPopup();
            // This second disposal covers the early returns inside CreateAndShowPopup, which skip
            // its own disposal.
            _popupCancellationRegistration.Dispose();

            // Reached after the popup closes, or right away when a step failed and no popup was
            // shown.
            Complete(NewsFeedPopupResult.Close);
        }

        protected override void OnStop()
        {
            _userMessagesRepository.UserMessagesUpdated -= RestartPopup;
            // Cached news feed images are dropped each time the controller stops.
            _imagesCache.Clear();
        }

        protected override void OnDispose() { }

        private async Task CreateAndShowPopup()
        {
            INewsFeedInputDataDecorator[] inputDataCollection;

            // The lock and loading overlay are held through every loading step; each early return
            // releases them without showing anything.
            using (await ViewContext.Lock())
            using (_overlayFactory.Show(ViewContext))
            {
                inputDataCollection = await CollectInput();

                // IsControllerAlive is rechecked after each await because Stop or RestartPopup can
                // run while it is pending.
                if (!IsControllerAlive)
                    return;

                _scrollItems = await _itemsBuilder.BuildAll(inputDataCollection, StopToken);

                // Only in-app items count: a feed holding just the bonus item is logged as
                // NoMessages and not shown.
                if (!IsControllerAlive || !IsAnyInApp(_scrollItems))
                    return;

                if (!await PreparePopup())
                {
                    return;
                }

                SetupPresenters(_scrollItems);
            }

            // From here a stop closes a shown popup, so it must no longer be logged as
            // CreationStopped.
            _popupCancellationRegistration.Dispose();
            try
            {
                await ShowPopup(inputDataCollection);
            }
            finally
            {
                // DeInitialize runs only on this path, after SetupPresenters, because it unhooks
                // the presenters and handlers set there.
                DeInitialize();
            }
        }

        private async Task<INewsFeedInputDataDecorator[]> CollectInput()
        {
            var inAppsDataList = await _commandFactory.Get<NewsFeedCollectInAppsCommand>().Execute(StopToken);
            
            if (!IsControllerAlive)
                return Array<INewsFeedInputDataDecorator>.Empty;

            var bonusDecorator = await GetDataDecorator();

            // In-app data comes first; the bonus decorator, when the factory returns one, is
            // appended last.
            return bonusDecorator != null
                ? inAppsDataList.Append<INewsFeedInputDataDecorator>(bonusDecorator).ToArray()
                : inAppsDataList.ToArray();
        }

        private async Task<INewsFeedInputDataDecorator> GetDataDecorator()
        {
            var bonus = await _commandFactory.Get<GetNewsFeedBonusAvailableCommand>().Execute();
            
            // An Empty bonus is only logged here; it is still passed to the decorator factory, and
            // CollectInput drops the bonus only when the factory returns null.
            if (bonus == RegularBonusModel.Empty)
                Log.Error("Failed to receive regular bonus");

            return NewsFeedInputDataDecoratorsFactory.CreateDecorator(bonus);
        }

        private bool IsAnyInApp(NewsFeedItemModelBase[] scrollItems)
        {
            if (scrollItems.Count(item => item is NewsFeedInAppItemModel) == 0)
            {
                LogFailedPopupLoad(NewsFeedFailReason.NoMessages);
                return false;
            }

            return true;
        }

        private Task ShowPopup(INewsFeedInputDataDecorator[] inputDataCollection)
        {
            LogPopupOpened(inputDataCollection);
            // Subscribed before showing so the handler is in place when Opened fires; removed in
            // DeInitialize.
            _popup.Opened += HandlePopupOpened;
            
            return this.ShowPopup(_popup, ViewContext,
                SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.EmptyShowingBehavior());
        }

        private void DeInitialize()
        {
            _coinsContainersRepository.DisposeLeftovers();

            LogPopupClosed(_wasUserAction);

            _autoScrollViewModel.AutoScrollStarted  -= OnAutoScrollStarted;
            _autoScrollViewModel.AutoScrollFinished -= OnAutoScrollFinished;
            _autoScrollViewModel.Dispose();

            _pauseHandler.Dispose();

            _popup.Opened              -= HandlePopupOpened;

            _contentPresenter.ItemClicked         -= HandleInAppAction;
            _contentPresenter.BonusCollectClicked -= CollectNewsFeedBonus;

            _titlePresenter.MessageSeen -= HandleMessageSeen;
        }

        private async Task<bool> PreparePopup()
        {
            // Requests the news_feed remote assets with the handler's default timeout, using the
            // overlay factory while waiting.
            var assetsResult = await _assetsHandler.RequestAndWait(
                "news_feed", StopToken, ViewContext, _overlayFactory, _assetsHandler.DefaultDownloadTimeout);

            if (!assetsResult)
            {
                // A stop during the download is not reported as an asset failure.
                if (!StopToken.IsCancellationRequested)
                    LogFailedPopupLoad(NewsFeedFailReason.AssetsFailed);
                return false;
            }

            if (!IsControllerAlive)
                return false;

            // Key is the success flag and Value the created popup.
            var creation = await _uiFactory.TryCreateAndInitializeAsync<NewsFeedPopup>(StopToken);
            var result = creation.Key;
            var popup = creation.Value;

            // Cancelled and failed creation both return false, but only a failure without
            // cancellation is logged as PopupFailed; a successful creation that still yields a
            // null popup is logged the same way below.
            if (StopToken.IsCancellationRequested || !result)
            {
                if (!result)
                {
                    Log.Error(LogCategory.Feature, "Can't initialize NewsFeedPopup. It will not be shown.");
                    if (!StopToken.IsCancellationRequested)
                        LogFailedPopupLoad(NewsFeedFailReason.PopupFailed);
                }
                
                return false;
            }
            
            _popup = popup;
            if (_popup == null)
                LogFailedPopupLoad(NewsFeedFailReason.PopupFailed);
            return _popup != null;
        }

        private void SetupPresenters(NewsFeedItemModelBase[] newsItems)
        {
            // One availability monitor and one NewsFeedScrollHandler are handed to every
            // presenter, the auto-scroll handler and the pause handler.
            var itemsAvailabilityMonitor = new NewsFeedItemsAvailabilityMonitor(newsItems, _imagesStorageMonitor);
            var viewModel = new NewsFeedScrollHandler(newsItems, itemsAvailabilityMonitor);

            // Runs on the popup's frame pulse; its start and finish events are logged for in-app
            // pages only.
            _autoScrollViewModel = new NewsFeedAutoScrollHandler(
                newsItems, viewModel, _popup.FramePulse, itemsAvailabilityMonitor);

            _autoScrollViewModel.AutoScrollStarted  += OnAutoScrollStarted;
            _autoScrollViewModel.AutoScrollFinished += OnAutoScrollFinished;

            // The welcome back presenter is created against the popup but not kept in a field.
            _presenterFactory.Create<NewsFeedWelcomeBackPresenter, INewsFeedWelcomeBackView>(_popup);
            _backgroundPresenter = _presenterFactory
                .CreateWithParameters<NewsFeedBackgroundPresenter, INewsFeedContentScrollView>(
                    _popup, viewModel, newsItems, _autoScrollViewModel, StopToken);

            _titlePresenter = SetupTitlePresenter(viewModel, newsItems, _autoScrollViewModel, itemsAvailabilityMonitor);
            _contentPresenter = SetupInAppsContentPresenter(viewModel, newsItems, _autoScrollViewModel);

            _contentPresenter.ItemClicked         += HandleInAppAction;
            _contentPresenter.BonusCollectClicked += CollectNewsFeedBonus;

            _titlePresenter.MessageSeen += HandleMessageSeen;
            
            // The pause handler receives the table nodes of all three scroll presenters, so those
            // presenters must exist first.
            _pauseHandler = _pausePresenterFactory(
                newsItems, _autoScrollViewModel, viewModel,
                _backgroundPresenter.TableNode, _titlePresenter.TableNode, _contentPresenter.TableNode);

            // HandlePopupOpened enables scroll controls on these three once the popup has opened.
            _scrollables = new INewsFeedScrollable[] { _contentPresenter, _titlePresenter, _backgroundPresenter };
            // Set last, after every presenter and handler has received the scroll handler.
            viewModel.SetCurrentPage(0);
        }

        private void OnAutoScrollStarted(int page)
        {
            // Pages that are not in-app items, such as the bonus page, are not logged.
            if (_scrollItems[page] is NewsFeedInAppItemModel inAppModel)
                _eventStreamLogger.LogAutoScrollStarted(inAppModel);
        }

        private void OnAutoScrollFinished(int page, NewsFeedAutoScrollFinishSource finishSource)
        {
            if (_scrollItems[page] is NewsFeedInAppItemModel inAppModel)
                _eventStreamLogger.LogAutoScrollFinished(inAppModel, finishSource);
        }

        private async void HandlePopupOpened()
        {
            try
            {
                // Scroll controls stay disabled during this wait on the game frame pulse; a
                // cancelled wait is only logged, and the alive check below still decides.
                await GameTimer.Wait(500, _popup.Game.FramePulse, StopToken);
            }
            catch (TaskCanceledException)
            {
                Log.Info("Popup appearance animation was cancelled");
            }

            if (IsControllerAlive)
            {
                foreach (var scrollable in _scrollables)
                    scrollable.EnableScrollControls();
            }
        }

        private async void HandleMessageSeen(long messageId)
        {
            // The content presenter is updated first, without waiting for the in-app API call.
            _contentPresenter?.UpdateMessageSeen();
            
            await _inAppApiService.UpdateViewedInApp(messageId);
        }

        private async void CollectNewsFeedBonus(NewsFeedRegularBonusModel bonusModel)
        {
            _eventStreamLogger.LogCollectNewsFeedBonusAction();
            // Uses the model's bonus id, or claims the bonus first when the model has none.
            var coins = await _commandFactory.Get<NewsFeedBonusCollectCommand>().Execute(bonusModel);

            // No coin animation is published when nothing was paid out or the controller stopped
            // during collection; otherwise the amount goes with the popup's coin animation
            // container.
            if (IsControllerAlive && coins > 0)
            {
                _eventBusPublisher.Publish(
                    "BRITEVEX.Arena:Coins", "StartCoinsAnimation", new CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters(_popup.CoinAnimationContainer, coins));
            }
        }

        private void HandleInAppAction(UserMessageModel model)
        {
            // ShowWindow actions are not forwarded and leave the popup open.
            if (model.Data.Action == MessageAction.ShowWindow)
                return;

            // Other actions mark the close as a user action, are forwarded to the InApps bus and
            // close the popup.
            _wasUserAction = true;
            _commandProxy.Execute("InApps", "HandleInAppAction", model);
            _popup?.DoClose(Unit.Nothing);
        }
        
        NewsFeedContentScrollPresenter SetupInAppsContentPresenter(
            NewsFeedScrollHandler viewModel, NewsFeedItemModelBase[] inApps, NewsFeedAutoScrollHandler autoScrollHandler)
        {
            return _presenterFactory
                .CreateWithParameters<NewsFeedContentScrollPresenter, INewsFeedContentScrollView>(
                    _popup, inApps, viewModel, autoScrollHandler, StopToken);
        }

        private NewsFeedTitleScrollPresenter SetupTitlePresenter(
            NewsFeedScrollHandler viewModel, NewsFeedItemModelBase[] scrollModels,
            NewsFeedAutoScrollHandler autoScrollHandler, NewsFeedItemsAvailabilityMonitor itemsAvailabilityMonitor)
        {
            return _presenterFactory
                .CreateWithParameters<NewsFeedTitleScrollPresenter, INewsFeedTitleScrollView>(
                    _popup, scrollModels, viewModel, autoScrollHandler, itemsAvailabilityMonitor);
        }

        private void RestartPopup(IUserMessagesRepository userMessagesRepository)
        {
            // NewsFeedRootController loops on Restart and opens a new popup controller; OnStop
            // unhooks this handler.
            Complete(NewsFeedPopupResult.Restart);
            Stop();
        }

        private void LogPopupOpened(INewsFeedInputDataDecorator[] dataCollection)
        {
            _eventStreamLogger.LogOpenNewsFeed(_openSource, dataCollection);
        }

        /// <summary>
        /// Any close that was not started by an in-app action is reported as an X button close.
        /// </summary>
        private void LogPopupClosed(bool wasUserAction)
        {
            var closeReason = wasUserAction ? NewsFeedCloseSource.UserAction : NewsFeedCloseSource.XButton;
            _eventStreamLogger.LogCloseNewsFeed(closeReason);
        }

        private void LogFailedPopupLoad(NewsFeedFailReason reason)
        {
            _eventStreamLogger.LogFailedOpenNewsFeed(reason);
        }
    }
}
