/*
 * Listens for news feed open requests from the open event on the NewsFeedTopic. When the login
 * trigger feature is on, it also listens for the first login InAppsShown event. It runs the open
 * flow one at a time. The flow loads a font, then prepares remote assets and runs a
 * NewsFeedPopupController, repeating both while the popup reports Restart. When the flow ends
 * without a failure or stop, it publishes NewsFeedClosedEvent and pulls in-app messages for the
 * NewsFeedClosed trigger.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.NewsFeed.Analytics;
using BRITEVEX.NewsFeed.API.Contracts;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using Monosyne.Ext;

namespace BRITEVEX.NewsFeed.Controller
{
    public class NewsFeedRootController : ControllerBase
    {
        private readonly IEventBusService                _eventBusService;
        private readonly IControllerFactory              _controllerFactory;
        private readonly IObservableViewContext          _observableViewContext;
        private readonly IOverlayFactory                 _overlayFactory;
        private readonly ICommandFactory                 _commandFactory;
        private readonly NewsFeedEventStreamLogger       _eventStreamLogger;
        private readonly IRemoteAssetsHandler            _remoteAssetsHandler;
        private readonly IFeatureProvider                _featureProvider;
        /// <summary>
        /// With a count of one, at most one open flow runs; extra requests are dropped, not queued.
        /// </summary>
        private readonly SemaphoreSlim                   _openPopupSemaphore;

        private IDisposable _openNewsFeedSubscription;
        private IDisposable _inAppsShownSubscription;
        private readonly IDynamicFontBuilder _fontBuilder;

        public NewsFeedRootController(
            IEventBusService eventBusService, IControllerFactory controllerFactory,
            IObservableViewContext observableViewContext, IOverlayFactory overlayFactory,
            ICommandFactory commandFactory, NewsFeedEventStreamLogger eventStreamLogger,
            IRemoteAssetsHandler remoteAssetsHandler, IFeatureProvider featureProvider, IDynamicFontBuilder fontBuilder)
        {
            _eventBusService       = eventBusService;
            _controllerFactory     = controllerFactory;
            _observableViewContext = observableViewContext;
            _overlayFactory        = overlayFactory;
            _commandFactory        = commandFactory;
            _eventStreamLogger     = eventStreamLogger;
            _remoteAssetsHandler   = remoteAssetsHandler;
            _featureProvider       = featureProvider;
            _fontBuilder           = fontBuilder;
            _openPopupSemaphore    = new SemaphoreSlim(1);
        }

        protected override void OnInitialize() { }

        protected override void OnStart()
        {
            SubscribeToEventBus();
            
            // The news_feed assets are requested only when they are not yet available; the open
            // flow still prepares assets before each popup.
            if (!_remoteAssetsHandler.IsAssetsAvailable("news_feed"))
                _remoteAssetsHandler.RequestResources("news_feed");
        }

        protected override void OnStop()
        {
            UnsubscribeFromEventBus();
        }

        protected override void OnDispose() { }

        private void SubscribeToEventBus()
        {
            _openNewsFeedSubscription = _eventBusService.SubscribeSimple(
                "NewsFeedTopic", "OpenNewsFeedEvent", OnOpenNewsFeedEvent);

            // Without this feature no login subscription is made, so the feed opens only from the
            // open event.
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.NewsFeedTriggerOnLogin))
            {
                // Only InAppsShown events carrying true reach the handler.
                _inAppsShownSubscription = _eventBusService.Subscribe<bool>(
                    "InApps", "InAppsShown", OnLoginInAppsShown, isLogin => isLogin);
            }
        }
        
        private void UnsubscribeFromEventBus()
        {
            _openNewsFeedSubscription.DisposeIfNotNull();
            _openNewsFeedSubscription = null;

            _inAppsShownSubscription?.Dispose();
            _inAppsShownSubscription = null;
        }

        private async void OnLoginInAppsShown(bool isLogin)
        {
            // The subscription is dropped on the first login event, so later InAppsShown events
            // never reopen the feed.
            _inAppsShownSubscription?.Dispose();
            _inAppsShownSubscription = null;
            
            // Waits for the MyDailyTreat calendar request before opening; a stop during the wait
            // is checked below.
            await _eventBusService.PublishSimpleRequestSafe(
                "BRITEVEX.MyDailyTreat", "WaitUntilCalendarShown", StopToken);

            if (IsControllerAlive)
                OpenNewsFeed(NewsFeedOpenSource.Login);
        }

        private void OnOpenNewsFeedEvent()
        {
            OpenNewsFeed(NewsFeedOpenSource.BottomPanelIcon);
        }

        private async void OpenNewsFeed(NewsFeedOpenSource openSource)
        {
            // A request arriving while a flow holds the semaphore, for example an icon tap during
            // a login open, returns at once.
            if (_openPopupSemaphore.CurrentCount == 0)
                return;

            _openPopupSemaphore.Wait();
            try
            {
                await OpenNewsFeedFlow(openSource);
            }
            catch (OperationCanceledException) { }
            finally
            {
                // Released on success, cancellation and any other exception alike, so the next
                // request can open the feed.
                _openPopupSemaphore.Release();
            }
        }

        private async Task OpenNewsFeedFlow(NewsFeedOpenSource openSource)
        {
            // The font is loaded before any asset or popup work.
            await _fontBuilder.Load(DynamicFontType.RenvatraDemiboldItalic, StopToken);
            
            if (!IsControllerAlive)
                return;

            NewsFeedPopupResult result;

            do
            {
                // A cancellation exception from here ends in the catch in OpenNewsFeed.
                var assetsPrepared = await TryPrepareRemoteAssets().ThrowIfCancelled(StopToken);

                if (!IsControllerAlive)
                    return;

                if (!assetsPrepared)
                {
                    // Asset preparation failure is logged as PopupFailed and skips the closed
                    // event.
                    _eventStreamLogger.LogFailedOpenNewsFeed(NewsFeedFailReason.PopupFailed);
                    return;
                }

                result = await OpenNewsFeedPopup(openSource).ThrowIfCancelled(StopToken);

                if (!IsControllerAlive)
                    return;
            } while (result == NewsFeedPopupResult.Restart);

            // Reached for Close and Cancelled results alike.
            _eventBusService.PublishSimple("NewsFeedTopic", "NewsFeedClosedEvent");
            RequestInAppsForTrigger(InAppEventType.NewsFeedClosed);
        }

        private Task<bool> TryPrepareRemoteAssets()
        {
            // Background image loading is started without being awaited; only the first in-app
            // check decides the result.
            _commandFactory.Get<INewsFeedRunBackgroundImagesLoadingCommand>().Execute();
            return _commandFactory.Get<INewsFeedEnsureFirstInAppCommand>().Execute(StopToken);
        }

        private async Task<NewsFeedPopupResult> OpenNewsFeedPopup(NewsFeedOpenSource openSource)
        {
            var result = await this.CreateAndAddController<NewsFeedPopupController, NewsFeedPopupControllerParameters, NewsFeedPopupResult>(
                _controllerFactory, _overlayFactory, new NewsFeedPopupControllerParameters(openSource),
                viewContext: _observableViewContext.ViewContext);

            // A cancelled child controller maps to Cancelled, which ends the restart loop.
            return result.IsCancelled ? NewsFeedPopupResult.Cancelled : result.Result;
        }

        private void RequestInAppsForTrigger(InAppEventType trigger)
        {
            var command = _commandFactory.Get<IPullUserMessagesForSpecifiedTriggerCommand>();
            command.Execute(trigger, null, null);
        }
    }
}
