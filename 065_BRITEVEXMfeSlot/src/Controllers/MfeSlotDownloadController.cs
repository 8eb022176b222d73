/*
 * Prepares a game's remote resources and reports the outcome on the "MfeSlotFlow" bus as download
 * complete, download interrupted or app update required. InitData supplies the game icon, and
 * OnStart then runs one check: connectivity first, then whether the app needs an update, then a
 * resource clean-up, then a choice by resource status. That choice either cancels a running
 * download, updates a downloaded resource, downloads or prioritizes a missing one, or finishes at
 * once. While a download runs, a popup shows progress that a timer polls from the progress
 * reporter. The reporter's Downloaded event closes the popup for the matching game, and the
 * popup's close result picks complete or interrupted.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Retry;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using RemoteResources;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Games.API.Model;
using BRITEVEX.MfeSlot.UI;
using BRITEVEX.MfeSlot.Util;
using BRITEVEX.RemoteResourcesExtensions;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.RemoteResourcesExtensions.Contracts;
using BRITEVEX.Shared;
using BRITEVEX.TextResources;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using XLog;
using Core;
using Core.Network;
using SF.Common.Extensions;
using GameIconViewModel = BRITEVEX.Games.API.GameIcon.GameIconViewModel;

namespace BRITEVEX.MfeSlot.Controllers
{
    public class MfeSlotDownloadController : UIControllerBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(MfeSlotDownloadController));
        private readonly RemoteResourceManagerStrategy _remoteResourceManagerStrategy;
        private readonly INetworkStatusMonitor _networkStatusMonitor;
        private readonly ISlotomaniaAnalytics _analytics;
        private readonly SessionEventAggregator _eventAggregator;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IApplicationMarketplace _applicationMarketplace;
        private readonly RemoteGameAssetsProgressReporter _remoteGameAssetsProgressReporter;
        
        /// <summary>
        /// Assigned only in ShowDownloadOverlay and null until then, which is why OnDispose and the
        /// Downloaded handler check it before use.
        /// </summary>
        private MfeSlotDownloadPopup _downloadPopup;
        /// <summary>
        /// Created in InitTimer once the popup exists, so Count never runs before _downloadPopup is
        /// set; it is stopped in OnDispose.
        /// </summary>
        private GameTimer _timer;
        private GameIconViewModel _gameIconViewModel;

        public MfeSlotDownloadController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            RemoteResourceManagerStrategy remoteResourceManagerStrategy, INetworkStatusMonitor networkStatusMonitor,
            ISlotomaniaAnalytics analytics, SessionEventAggregator eventAggregator,
            IObservableViewContext observableViewContext, RemoteGameAssetsProgressReporter remoteGameAssetsProgressReporter,
            IEventBusPublisher eventBusPublisher, IApplicationMarketplace applicationMarketplace)
            : base(uiFactory, overlayFactory)
        {
            _remoteResourceManagerStrategy = remoteResourceManagerStrategy;
            _networkStatusMonitor = networkStatusMonitor;
            _analytics = analytics;
            _eventAggregator = eventAggregator;
            _observableViewContext = observableViewContext;
            _remoteGameAssetsProgressReporter = remoteGameAssetsProgressReporter;
            _eventBusPublisher = eventBusPublisher;
            _applicationMarketplace = applicationMarketplace;
        }

        /// <summary>
        /// Must be called before the controller starts; otherwise OnStart only logs an error and no
        /// flow event is ever published.
        /// </summary>
        public void InitData(GameIconViewModel gameIconViewModel)
        {
            _gameIconViewModel = gameIconViewModel;
        }

        protected override void OnInitialize()
        {
            // Subscribed here and removed in OnStop, so a finished download can close the popup
            // only while the controller is running.
            _remoteGameAssetsProgressReporter.Downloaded += RemoteResourceDownloadQueueOnDownloaded;
        }

        protected override void OnStart()
        {
            if (_gameIconViewModel != null)
            {
                StartResourceDownload();
            }
            else
            {
                Logger.Error("Initial data not initialized");
            }
        }

        protected override void OnStop()
        {
            _remoteGameAssetsProgressReporter.Downloaded -= RemoteResourceDownloadQueueOnDownloaded;
        }

        protected override void OnDispose()
        {
            // The timer exists only if the download overlay was shown, hence the null-conditional
            // stop.
            _timer?.Stop();
            
            if (_downloadPopup != null)
            {
                _downloadPopup.Closed -= DownloadPopupClosed;
            }
        }

        private async Task StartResourceDownload()
        {
            // When offline, this awaits the connection-lost popup before returning true.
            var connectionNotAvailable = await ConnectionNotAvailable();
            // The controller may be stopped while a popup or clean-up is awaited; returning here
            // ends the attempt without publishing anything or touching released UI.
            if (!IsControllerAlive)
            {
                return;
            }

            if (connectionNotAvailable)
            {
                _eventBusPublisher.PublishSimple("MfeSlotFlow", "MfeSlotDownloadInterrupted");
                return;
            }
            
            // Closing the mandatory-update popup publishes "AppUpdateRequired", so no download is
            // attempted for this game.
            if (_gameIconViewModel.GameModel.AppUpdateRequired)
            {
                ShowUpdateAppPopup(_gameIconViewModel.GameModel.Name);
                return;
            }

            var game = _gameIconViewModel.GameModel;
            await _remoteResourceManagerStrategy.CleanResources(game);

            if (!IsControllerAlive)
            {
                return;
            }
            
            // Status is read only after cleaning has finished, so it reflects the cleaned
            // resources.
            var status = _remoteResourceManagerStrategy.GetStatus(game.ResourceId, game.ResourceVersion);
            
            Logger.Debug("Mfe slot |Resource id|: " + game.ResourceId + ", |Resource version| " + game.ResourceVersion);
            Logger.Debug($"Remote resource status for MFE with game id: {game.GameId.ToString()} is |Has update|" +
                                  $"{status.HasUpdate}, |Is downloaded|{status.IsDownloaded}");

            // Branch order decides the outcome. A running download is cancelled and reported
            // interrupted. A downloaded resource with an update is updated. Anything pending,
            // delayed, queued or not downloaded is downloaded or prioritized. For example,
            // IsDownloaded true, HasUpdate false and IsPending true takes the third branch, not
            // the last. The last branch is reached only when the resource is downloaded with no
            // update.
            if (status.IsDownloading)
            {
                DownloadInterrupted();
            }
            else if (status.IsDownloaded && status.HasUpdate)
            {
                Logger.Debug("Resource already exists for MFE " + _gameIconViewModel.GameModel.GameId.ToString());
                HandleTapOnDownloaded();
            }
            else if (status.IsPending || status.IsDelayed || status.IsInQueue || !status.IsDownloaded)
            {
                await HandleTapOnPendingOrDelayed(_gameIconViewModel);
            }
            else if (status.IsDownloaded && !status.HasUpdate)
            {
                DownloadComplete();
            }
        }

        private async Task HandleTapOnDownloaded()
        {
            // This check tests Connection against None, whereas the start of the flow tests
            // IsConnected; the popup text names the game.
            if (_networkStatusMonitor.Status.Connection == NetworkConnection.None)
            {
                _analytics.LogEvent(ES.Event("CONNECTION_LOST_POPUP"));

                await this.CreateAndShowPopup(() =>
                    UIFactory.CreateAndInitialize<ConnectionLostPopup>()
                        .SetMachineDownloadErrorText(_gameIconViewModel.GameModel.Name));

                return;
            }
            
            _eventAggregator.MachineLoadingStarts.Raise(_gameIconViewModel);
            // Update is given DbResourceVersion, while the status check above used
            // ResourceVersion.
            await _remoteResourceManagerStrategy.Update(_gameIconViewModel.GameModel.ResourceId, _gameIconViewModel.GameModel.DbResourceVersion);
            if (!IsControllerAlive)
            {
                return;
            }
            await ShowDownloadOverlay(update: true);
        }

        private async Task HandleTapOnPendingOrDelayed(GameIconViewModel game)
        {
            if (_networkStatusMonitor.Status.Connection == NetworkConnection.None)
            {
                _analytics.LogEvent(ES.Event("CONNECTION_LOST_POPUP"));

                await this.CreateAndShowPopup(() =>
                    UIFactory.CreateAndInitialize<ConnectionLostPopup>()
                        .SetMachineDownloadErrorText(game.GameModel.Name));

                return;
            }
            
            _eventAggregator.MachineLoadingStarts.Raise(_gameIconViewModel);

            await _remoteResourceManagerStrategy.DownloadOrPrioritize(game.GameModel, true);

            if (!IsControllerAlive)
            {
                return;
            }

            await ShowDownloadOverlay();
        }

        private async Task ShowDownloadOverlay(bool update = false)
        {
            Logger.Debug(update ? "Update Start" : "Download Start");
            // StopToken cancels popup creation and showing if the controller stops meanwhile.
            _downloadPopup = await UIFactory.CreateAndInitializeAsync<MfeSlotDownloadPopup>(StopToken);
            _downloadPopup.WithGameId(_gameIconViewModel.GameModel.GameId);
            // This handler is removed in OnDispose.
            _downloadPopup.Closed += DownloadPopupClosed;

            // The timer starts before Show is awaited, so progress polling does not depend on when
            // Show's task finishes.
            InitTimer();
            await _observableViewContext.ViewContext.Show(_downloadPopup, StopToken,
                ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());
        }

        private void DownloadPopupClosed(OperationResult<GenericPopupResult> operationResult)
        {
            // Only a completed result counts as success; any other close cancels the download
            // through DownloadInterrupted.
            if (operationResult.IsCompleted)
            {
                DownloadComplete();
            }
            else
            {
                DownloadInterrupted();
            }
        }

        private void InitTimer()
        {
            _timer = new GameTimer(0, 1000);
            _timer.Elapsed += Count;
            _timer.Start();
        }

        private void Count()
        {
            // Progress is looked up by ResourceId and its Value is passed straight to the popup.
            var progress = _remoteGameAssetsProgressReporter.GetProgress(_gameIconViewModel.GameModel.ResourceId);
            Logger.Debug($"Download progress {progress.Value}");
            _downloadPopup.UpdateStatus(progress.Value);
        }

        private void DownloadComplete()
        {
            _eventAggregator.MachineLoadingStarts.Raise(_gameIconViewModel);
            _eventBusPublisher.PublishSimple("MfeSlotFlow", "MfeSlotDownloadComplete");
        }

        private void DownloadInterrupted()
        {
            Logger.Debug($"Download interrupted for MFE {_gameIconViewModel.GameModel.GameId.ToString()}");
            // Cancels by ResourceId, which stops the running download found in the IsDownloading
            // branch.
            _remoteResourceManagerStrategy.CancelDownload(_gameIconViewModel.GameModel.ResourceId);
            _eventBusPublisher.PublishSimple("MfeSlotFlow", "MfeSlotDownloadInterrupted");
        }

        private void RemoteResourceDownloadQueueOnDownloaded(int machineId)
        {
            // The event carries a machine id that is compared with GameId; downloads of other
            // games are ignored. Closing the popup then goes through DownloadPopupClosed, which
            // decides by the close result.
            if (machineId == _gameIconViewModel.GameModel.GameId)
            {
                _downloadPopup?.DoClose(GenericPopupResult.MachineUnlocked);
            }
        }

        private async Task<bool> ConnectionNotAvailable()
        {
            // Online means no popup and false, so the caller continues.
            if (_networkStatusMonitor.Status.IsConnected)
            {
                return false;
            }
            
            _analytics.LogEvent(ES.Event("CONNECTION_LOST_POPUP"));

            await this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<ConnectionLostPopup>()
                .SetLocalConnectionErrorText());
            return true;
        }

        private async Task ShowNotImplementedPopup()
        {
            await this.CreateAndShowPopup(() => UIFactory.CreateAndInitialize<GenericPopup>()
                .WithOneButton(AppResources.Popups_btnName_Ok, AppResources.Popups_title_NotImplemented,
                    AppResources.Popups_line_HurryUpReleaseComing));
        }
        
        private async Task ShowUpdateAppPopup(string gameName)
        {
            var popup = await UIFactory.CreateAndInitializeAsync<MandatoryDownloadRequiredPopup>(StopToken);
            // The handler runs for every close of the popup, whatever its result.
            popup.Closed += NotifyOnAppUpdate;

            await _observableViewContext.ViewContext.Show(popup.ForGameAndStore(gameName, _applicationMarketplace.Name), StopToken,
                ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());
        }

        /// <summary>
        /// Publishes "AppUpdateRequired" regardless of the popup result passed in.
        /// </summary>
        private void NotifyOnAppUpdate(OperationResult<Unit> obj)
        {
            _eventBusPublisher.PublishSimple("MfeSlotFlow", "AppUpdateRequired");
        }
    }
}
