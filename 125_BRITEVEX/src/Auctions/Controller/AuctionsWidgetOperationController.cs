/*
 * Drives the auctions widget from time-challenge progress and forwards widget UI requests to the
 * event bus and the inventory popup. Progress models arrive from the start parameters, the
 * internal "NextChallengeStarted" event, the current challenge's ProgressUpdated event and
 * challenge restarts; each one is queued in _dataToUpdate and followed by an UpdateWidget run
 * through a single-slot semaphore. UpdateWidget waits for the spin and orientation syncs, drains
 * the queue and either shows the recovery state, refreshes the current challenge or switches the
 * widget to a new one. Each queued item publishes "WidgetAnimationStarted", and
 * "WidgetAnimationFinished" follows once a run ends with nothing left queued.
 */
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Subscribe;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.Api.Events;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.Service;
using BRITEVEX.Auctions.Settings;
using BRITEVEX.Auctions.View.InventoryConfig;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.Auctions.View.Sync;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.Service;
using BRITEVEX.Auctions.View.Popup;
using System;
using System.Threading.Tasks;
using SF.Common.Semaphore;
using Core.Utils;
using System.Linq;
using Nito.AsyncEx;
using BRITEVEX.Auctions.View.Sync.Specifications;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System.Threading;
using SF.Common;

namespace BRITEVEX.Auctions.Controller
{
    public class AuctionsWidgetOperationController : ControllerBase
    {
        /// <summary>
        /// Created with a count of 1 and used only to pass UpdateWidget runs through, one slot at a
        /// time.
        /// </summary>
        private readonly AsyncSemaphore _semaphore;
        private readonly AuctionsWidgetPresenter _presenter;
        private readonly Parameters _parameters;
        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private readonly IAuctionsService _auctionsService;
        private readonly IAuctionsSyncContextProvider _syncContextProvider;
        private readonly IAuctionsSettings _auctionsSettings;
        private readonly IControllerRunner _controllerRunner;
        private readonly IChallengeRulesProvider _rulesProvider;
        private readonly ITimeChallengesService _timeChallengesService;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(AuctionsWidgetOperationController));

        /// <summary>
        /// Pending progress models keyed 1, 2, 3… by count at insertion; UpdateWidget empties it,
        /// so numbering restarts at 1 afterwards.
        /// </summary>
        private readonly ConcurrentDictionary<int, TimeChallengeInfoModel> _dataToUpdate = new ConcurrentDictionary<int, TimeChallengeInfoModel>();

        /// <summary>
        /// Challenge the widget currently shows and whose ProgressUpdated event is handled; Empty
        /// until UpdateWidget switches to a real challenge.
        /// </summary>
        private TimeChallengeInfoModel _progress = TimeChallengeInfoModel.Empty;

        private IDisposable[] _subscriptions;

        public AuctionsWidgetOperationController(
            Parameters parameters,
            IEventBusService eventBusService,
            ICommandFactory commandFactory,
            IAuctionsService auctionsService,
            IAuctionsSyncContextProvider syncContextProvider,
            IAuctionsSettings auctionsSettings,
            IControllerRunner controllerRunner,
            IChallengeRulesProvider rulesProvider,
            ITimeChallengesService timeChallengesService)
        {
            _presenter = parameters.Presenter;
            _parameters = parameters;
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
            _auctionsService = auctionsService;
            _syncContextProvider = syncContextProvider;
            _auctionsSettings = auctionsSettings;
            _controllerRunner = controllerRunner;
            _rulesProvider = rulesProvider;
            _timeChallengesService = timeChallengesService;
            _semaphore = new AsyncSemaphore(1);
        }

        /// <summary>
        /// Removes the handlers first, so calling this twice still leaves each handler attached
        /// once.
        /// </summary>
        private void SubscribeOnPresenterEvents()
        {
            UnSubscribeFromPresenterEvents();

            _presenter.WidgetWidthIncreased += OnWidgetWidthIncreased;
            _presenter.WidgetWidthDecreased += OnWidgetWidthDecreased;
            _presenter.InventoryClicked += OnInventoryClicked;
        }

        private void UnSubscribeFromPresenterEvents()
        {
            _presenter.WidgetWidthIncreased -= OnWidgetWidthIncreased;
            _presenter.WidgetWidthDecreased -= OnWidgetWidthDecreased;
            _presenter.InventoryClicked -= OnInventoryClicked;
        }

        /// <summary>
        /// Opens the inventory popup as a regular one, with an empty string, no items and the
        /// current auctions info, tied to this controller's view context and stop token.
        /// </summary>
        private void OnInventoryClicked()
        {
            var parameters = new AuctionsInventoryParameters(
                AuctionsInventoryPopupType.Regular, 
                string.Empty, 
                AuctionsItemsModel.Empty, 
                _auctionsService.InfoModel);

            _controllerRunner.Run<AuctionsInventoryController, AuctionsInventoryParameters, AuctionsPopupResult>(
                this, 
                parameters, 
                null, 
                null, 
                ViewContext, 
                StopToken);
        }

        private void OnWidgetWidthDecreased()
        {
            _eventBusService.PublishSimple("Widgets", "SetDefaultWidgetTouchableAreaWidth");
        }

        /// <summary>
        /// Passes the new width to the "Widgets" topic; a decrease instead resets that area to the
        /// default width with no value.
        /// </summary>
        private void OnWidgetWidthIncreased(int width)
        {
            _eventBusService.Publish("Widgets", "ChangeWidgetTouchableAreaWidth", width);
        }

        protected override void OnInitialize()
        {
            SubscribeOnPresenterEvents();
            
            // Kept so OnDispose can dispose both bus subscriptions.
            _subscriptions = new[]
            {
                _eventBusService.Subscribe<TimeChallengeInfoModel>(
                    "AuctionsInternalTopic", "NextChallengeStarted", OnNextChallengeStarted),
                _eventBusService.SubscribeRequest<UnitSerializable, UnitSerializable>(
                    "AuctionsInternalTopic", "WidgetShowFlyingCaseAnimation", ShowFlyingCaseAnimation)
            };
        }

        /// <summary>
        /// Every queued item gets its own UpdateWidget request, so an item added while a run is in
        /// progress is still handled.
        /// </summary>
        private void OnNextChallengeStarted(TimeChallengeInfoModel progress)
        {
            AddDataForUpdate(progress);

            _semaphore.ExecuteConcurrently(UpdateWidget, StopToken);
        }

        /// <summary>
        /// Answers the widget animation request only after the presenter's animation task
        /// completes, replying with an empty value.
        /// </summary>
        private async Task<UnitSerializable> ShowFlyingCaseAnimation(UnitSerializable request, CancellationTokenSource cancellationToken)
        {
            await _presenter.ShowFlyingCaseAnimation();

            return UnitSerializable.Nothing;
        }

        /// <summary>
        /// The initial model is first shown directly, then queued like any other challenge start.
        /// </summary>
        protected override void OnStart()
        {
            SetData(_parameters.ProgressModel)
                .Then(() =>
                {
                    OnNextChallengeStarted(_parameters.ProgressModel);

                    ShowAutoCloseTooltipForNewChallenge();
                }, StopToken);
        }

        /// <summary>
        /// Fetches the rule template with its target placeholder for this progress and only then
        /// hands progress, auctions info and template to the presenter together.
        /// </summary>
        private Task<Monosyne.Unit> SetData(TimeChallengeInfoModel progress)
        {
            var task = _rulesProvider.GetWithTargetPlaceHolder(
                progress, StopToken)
                .Then(template =>
                {
                    _presenter.SetData(progress, _auctionsService.InfoModel, template);
                }, StopToken);

            return task;
        }

        /// <summary>
        /// Raised by _progress, so the queued item is the same reference and UpdateWidget takes its
        /// refresh-only branch.
        /// </summary>
        private void OnProgressUpdated()
        {
            AddDataForUpdate(_progress);

            _semaphore.ExecuteConcurrently(UpdateWidget, StopToken);

            CheckIfChallengeShouldBeRestarted();
        }

        /// <summary>
        /// Only a limited challenge that has completed is restarted, and only the model returned by
        /// Start can be queued.
        /// </summary>
        private void CheckIfChallengeShouldBeRestarted()
        {
            if (_progress.HasLimits && _progress.Status == TimeChallengeStatus.Completed)
            {
                _timeChallengesService.Start(_progress)
                    .Then(ProcessStartedChallenge, StopToken);
            }
        }

        private void ProcessStartedChallenge(TimeChallengeInfoModel progress)
        {
            // An Empty or already completed result from Start queues nothing.
            if (!ReferenceEquals(progress, TimeChallengeInfoModel.Empty) && progress.Status != TimeChallengeStatus.Completed)
            {
                OnNextChallengeStarted(progress);
            }
        }

        private void AddDataForUpdate(TimeChallengeInfoModel progress)
        {
            // Published once per queued item, before the item is stored.
            _eventBusService.PublishSimple("AuctionsInternalTopic", "WidgetAnimationStarted");

            _dataToUpdate[_dataToUpdate.Count + 1] = progress;
        }

        /// <summary>
        /// Items are handled one after another, with each presenter call awaited; a completed run
        /// publishes "WidgetAnimationFinished".
        /// </summary>
        private async Task UpdateWidget()
        {
            await WaitSpinInLandscapeOrientationEnded();

            // If the controller died while waiting, the queue is left as is and no finished event
            // is published.
            if (!IsControllerAlive)
            {
                return;
            }

            // Snapshot then clear: items added while this run awaits stay in the dictionary for
            // the next run.
            var pendingItems = _dataToUpdate.ToArray();

            _dataToUpdate.Clear();

            foreach (var dataItemPair in pendingItems)
            {
                if (!IsControllerAlive)
                {
                    return;
                }

                var data = dataItemPair.Value;

                // A ready auction overrides every queued item, which then just re-applies the
                // recovery state.
                if (_auctionsService.InfoModel.IsAuctionReady)
                {
                    await _presenter.SetRecoveryState(_auctionsService.InfoModel);
                }
                else if (ReferenceEquals(_progress, data))
                {
                    Log.Info(LogCategory.Feature, "UpdateWidget with existing challenge");

                    await _presenter.UpdateProgress();
                }
                else
                {
                    Log.Info(LogCategory.Feature, "UpdateWidget with new challenge");

                    // The handler is moved from the old challenge to the new one before the data
                    // is set, so later updates come from the new model.
                    CleanProgress();

                    SetUpProgress(data);

                    // Customization runs only after the presenter has received the new data.
                    await SetData(data).Then(u => CustomizeWidget(), StopToken);

                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    ShowAutoCloseTooltipForNewChallenge();

                    await _presenter.UpdateProgress();
                }
            }

            // If more items were queued during this run, the finished event is left to the run
            // started for them.
            if (_dataToUpdate.IsEmpty && IsControllerAlive)
            {
                _eventBusService.PublishSimple("AuctionsInternalTopic", "WidgetAnimationFinished");
            }
        }

        /// <summary>
        /// Shows the tooltip once per challenge UniqueId, recording it as seen before showing it.
        /// </summary>
        private void ShowAutoCloseTooltipForNewChallenge()
        {
            if (!ReferenceEquals(_progress, TimeChallengeInfoModel.Empty) && 
                !_auctionsSettings.IsAutoClosedTooltipShown(_progress.UniqueId))
            {
                _auctionsSettings.MarkAutoCloseTooltipSeen(_progress.UniqueId);

                _presenter.ShowAutoCloseTooltipForNewChallenge();
            }
        }

        /// <summary>
        /// A ready auction skips customization and reports true; otherwise the current item's asset
        /// id customizes the widget.
        /// </summary>
        private Task<bool> CustomizeWidget()
        {
            if (_auctionsService.InfoModel.IsAuctionReady)
            {
                return Task.FromResult(true);
            }

            var command = _commandFactory.Get<AuctionsWidgetCustomizationCommand>();

            return command.Execute(_auctionsService.InfoModel.CurrentItem.AssetId, _presenter, StopToken);
        }

        private void SetUpProgress(TimeChallengeInfoModel value)
        {
            _progress.ProgressUpdated -= OnProgressUpdated;
            
            _progress = value;
            
            _progress.ProgressUpdated += OnProgressUpdated;
        }

        private void CleanProgress()
        {
            _progress.ProgressUpdated -= OnProgressUpdated;
            _progress = TimeChallengeInfoModel.Empty;
        }

        /// <summary>
        /// Both waits are requested at once; the returned task completes after the spin wait and
        /// then the orientation wait have finished.
        /// </summary>
        protected Task<Monosyne.Unit> WaitSpinInLandscapeOrientationEnded()
        {
            var spinInMachineSpec = _syncContextProvider.Wait(AuctionsSyncType.SpinInMachine, StopToken);
            var orientationSpec = _syncContextProvider.Wait(AuctionsSyncType.OrientationChange, StopToken);

            return spinInMachineSpec
                .ThenAsync(() => orientationSpec, StopToken);
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Drops presenter handlers, bus subscriptions and the progress handler, so no callback
        /// reaches the disposed controller.
        /// </summary>
        protected override void OnDispose()
        {
            UnSubscribeFromPresenterEvents();

            _subscriptions.DisposeAll();

            CleanProgress();
        }
    }
}
