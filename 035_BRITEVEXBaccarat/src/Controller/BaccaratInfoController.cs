/*
 * Drives the Baccarat info popup and game launches for one init payload. Event-bus notifications
 * and messenger game-state updates feed a shared GameModel, which is polled from the server by
 * feature id or by game guid. OnStart loads the first model and completes _tcsServerResponded,
 * which every ShowBaccaratInfo awaits before showing a popup. Shows are serialized by _semaphore,
 * and each one starts ProcessAverageBet, which waits on _tcsPopupCreated before writing into the
 * new view. Games run as child BaccaratGameController instances, chained while the server reports
 * another playable game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Baccarat.Config;
using BRITEVEX.Baccarat.Context;
using BRITEVEX.Baccarat.Contracts;
using BRITEVEX.Baccarat.Dto;
using BRITEVEX.Baccarat.Model;
using BRITEVEX.Baccarat.Registration;
using BRITEVEX.Baccarat.Service;
using BRITEVEX.Baccarat.UI.View;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Messaging;
using XLog;
using static Messaging.MessengerExtensions;
using static EventBus.Extensions.EventBusServiceExtensions;
using static Messaging.SemaphoreUtils;
using static BRITEVEX.Baccarat.Contracts.EventBusContractsTopics;
using static BRITEVEX.Baccarat.Contracts.EventBusContractsEvents;

namespace BRITEVEX.Baccarat.Controller
{
    public class BaccaratInfoController : BaccaratControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BaccaratInfoController));

        private const string BaccaratMessagingType = "baccarat.game.state";

        private readonly SemaphoreSlim _semaphore;
        private readonly BaccaratInitData _baccaratData;
        private readonly IEventBusService _eventBusService;
        private readonly IChipsService _chipsService;
        private readonly IControllerRunner _controllerRunner;
        private readonly IControllerFactory _controllerFactory;
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly List<IDisposable> _subscriptions;
        /// <summary>
        /// Completed once, after OnStart's first fetch or on dispose, so no popup shows before the
        /// first model has been requested.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _tcsServerResponded;

        /// <summary>
        /// Replaced on every show; ProcessAverageBet waits on it so it writes only into a view that
        /// has been created.
        /// </summary>
        private TaskCompletionSource<Unit> _tcsPopupCreated;

        /// <summary>
        /// Set while TryGetBaccaratGameModel polls; overlapping calls return Empty instead of
        /// starting a second poll.
        /// </summary>
        private bool _isServiceInProcess;
        private BaccaratInfoView _baccaratView;
        /// <summary>
        /// Set when a messenger update has already raised GameModel, so the next new-coin event
        /// uses that model instead of fetching.
        /// </summary>
        private bool _hasUpdate;
        private bool _isGameInProcess;
        /// <summary>
        /// Guid of the last finished game; PlayBaccarat won't rerun it outside retry mode, and the
        /// poller switches to the feature id when it stops resolving.
        /// </summary>
        private string _lastPlayedGuide;

        public BaccaratInfoController(
            BaccaratInitData initData,
            IEventBusService eventBusService,
            IBaccaratService baccaratService,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            BaccaratResourceActivator activator,
            IObservableMachineViewContext observableViewContext,
            IBaccaratContext context,
            IChipsService chipsService,
            IControllerRunner controllerRunner,
            IControllerFactory controllerFactory,
            ISlotomaniaMessagingService messagingService,
            BaccaratConfigActivator configActivator) :
            base(uiFactory, overlayFactory, baccaratService, observableViewContext, context)
        {
            _baccaratData = initData;
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
            _tcsServerResponded = new TaskCompletionSource<Unit>();

            ResourceProvider = activator.Activator(initData.ResId);
            Config = configActivator.Activator(initData.ResId);

            _chipsService = chipsService;
            _controllerRunner = controllerRunner;
            _controllerFactory = controllerFactory;
            _messagingService = messagingService;
            _semaphore = new SemaphoreSlim(1);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _subscriptions.Add(
                _eventBusService.SubscribeSimple(SMBaccaratTopic, BaccaratNewCoinNotification, OnNewCoinReceived));
            _subscriptions.Add(
                _eventBusService.SubscribeSimple(SMBaccaratTopic, BaccaratRestoreNotification, Restore));
            _subscriptions.Add(
                _eventBusService.SubscribeSimple(SMBaccaratTopic, BaccaratInfoNotification, OnInfoRequested));
            _subscriptions.Add(
                _eventBusService.SubscribeSimple(SMBaccaratTopic, BaccaratCloseNotification, CloseBaccaratInfo));
        }

        protected override async void OnStart()
        {
            base.OnStart();
            var updateSubscription =
                await _messagingService.Messenger.Subscribe<GameUpdateDto>(
                    BaccaratMessagingType,
                    OnUpdateReceived,
                    replayMode: global::Messaging.MessageReplayMode.LastReceived);
            // The await can outlast the controller; the subscription is then disposed here rather
            // than added to a list OnDispose may already have emptied.
            if (!IsControllerAlive)
            {
                updateSubscription.Dispose();
                return;
            }
            _subscriptions.Add(updateSubscription);
            if (IsControllerAlive)
            {
                GameModel = await TryGetBaccaratGameModel(_baccaratData.FeatureId, true);

                if (IsControllerAlive)
                {
                    // Tells listeners whether a playable game (READY or IS_PLAYED) is waiting to
                    // be restored or the feature is just initialized.
                    _eventBusService.PublishSimple(
                        SMBaccaratTopic,
                        IsGameAvailable() ? BaccaratRestoreAvailableNotification : BaccaratInitializedNotification);
                    _tcsServerResponded.TrySetResult(Unit.Nothing);
                }
            }
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            // Completing both sources lets pending ShowBaccaratInfo and ProcessAverageBet awaits
            // finish; they then see the controller is no longer alive.
            _tcsPopupCreated?.TrySetResult(Unit.Nothing);
            _tcsServerResponded.TrySetResult(Unit.Nothing);
            ((IDisposable) _baccaratView).DisposeIfNotNull();
        }

        private void CloseBaccaratInfo() => Complete(true);

        private async Task ShowBaccaratInfo(BaccaratGameModel model, bool progressFinished)
        {
            using (await _semaphore.LockAsync())
            {
                // Releases a ProcessAverageBet still waiting from the previous show before its
                // source is replaced.
                _tcsPopupCreated?.TrySetResult(Unit.Nothing);
                _tcsPopupCreated = new TaskCompletionSource<Unit>();
                // Not awaited: the average bet is fetched in parallel and written only once the
                // new view is signaled as created.
                ProcessAverageBet();
                ((IDisposable) _baccaratView).DisposeIfNotNull();
                _baccaratView = await ResourceProvider.CreateBaccaratInfo();

                if (!IsControllerAlive)
                    return;        
     
                _tcsPopupCreated.SetResult(Unit.Nothing);
                await _tcsServerResponded.Task;

                if (IsControllerAlive && _baccaratView != null)
                {
                    await ShowBaccaratPopup(model, _baccaratView, true, progressFinished);
                    // Cleared so that neither the next show nor OnDispose disposes the view that
                    // was handed to the popup.
                    _baccaratView = null;
                }
            }
        }

        private async void OnInfoRequested()
        {
            // A request arriving while a show holds the semaphore is dropped, not queued.
            if (_semaphore.CurrentCount > 0)
            {
                await ShowBaccaratInfo(GameModel, false);
            }
        }

        private async void OnNewCoinReceived()
        {
            // A model already raised by OnUpdateReceived is used once and the flag cleared;
            // otherwise the current game is refetched by guid.
            if (_hasUpdate)
                _hasUpdate = false;
            else
                GameModel = await TryGetBaccaratGameModel(GameModel.Guid, false);

            if (IsControllerAlive && GameModel != BaccaratGameModel.Empty)
            {
                // Example: with SpecialScores keys 5 and 10, ChipsAmount 10 in state READY starts
                // a game, while ChipsAmount 7 shows the popup with progressFinished true.
                if (Config.SpecialScores.Keys.Contains(GameModel.ChipsAmount) && IsGameAvailable())
                {
                    await PlayBaccarat(GameModel, false);
                }
                else
                {
                    await ShowBaccaratInfo(GameModel, true);
                }

                _eventBusService.PublishSimple(SMBaccaratTopic, BaccaratPopupClosedNotification);
            }
        }

        private async void ProcessAverageBet()
        {
            var averageBetKey = $"averageTotalBet_{_baccaratData.GameId}";
            var chipsModel = await _chipsService.GetRawDataByNativeName(
                new[]
                {
                    averageBetKey
                }, _baccaratData.GameId, false);
            if (IsControllerAlive)
            {
                // If the controller died meanwhile, the wait is skipped and the check below stops
                // the write.
                await _tcsPopupCreated.Task;
            }
            if (IsControllerAlive && _baccaratView != null && chipsModel?.Data != null)
            {
                _baccaratView.SetAverageBet(
                    chipsModel.Data.ContainsKey(averageBetKey)
                        ? Convert.ToDouble(chipsModel.Data[averageBetKey])
                        : 0);
            }
        }

        private Task OnUpdateReceived(global::Messaging.Message<GameUpdateDto> response)
        {
            // Only an increase is kept: with ChipsAmount 3, a payload of 4 updates the model and
            // sets _hasUpdate, while 3 or less is ignored.
            if (response.Payload.chipsAmount > GameModel.ChipsAmount)
            {
                _hasUpdate = true;
                GameModel = GameModel.Update(response.Payload);
            }

            return TaskUtils.CompletedTask;
        }

        private async void Restore()
        {
            await PlayBaccarat(GameModel, false);
            if (IsControllerAlive)
            {
                _eventBusService.PublishSimple(SMBaccaratTopic, BaccaratInitializedNotification);
            }
        }

        private async Task PlayBaccarat(BaccaratGameModel model, bool isRetryMode)
        {
            // Outside retry mode, a game starts only if its guid differs from the last finished
            // one and no game is running. Retry mode skips both checks because the chained call
            // below runs while _isGameInProcess is still true.
            if (isRetryMode || _lastPlayedGuide != model.Guid && !_isGameInProcess)
            {
                _isGameInProcess = true;
                var parameter = new BaccaratGameController.Parameters(_baccaratData.ResId, model.Guid, model);
                var isFinished = await _controllerRunner.Run<BaccaratGameController, BaccaratGameController.Parameters, bool>(
                    this,
                    parameter,
                    viewContext: ObservableViewContext.ViewContext);

                if (IsControllerAlive & isFinished)
                {
                    _lastPlayedGuide = model.Guid;
                    GameModel = await TryGetBaccaratGameModel(_baccaratData.FeatureId, true);                        
                    // Chains straight into the next playable game; the flag is cleared as the
                    // chain unwinds.
                    if (IsGameAvailable())
                        await PlayBaccarat(GameModel, true);
                }

                _isGameInProcess = false;
            }
        }

        private bool IsGameAvailable() => GameModel.State == "IS_PLAYED" || GameModel.State == "READY";

        private async Task<BaccaratGameModel> TryGetBaccaratGameModel(string id, bool isRestoreGame)
        {
            var baccaratModel = BaccaratGameModel.Empty;
            // An empty id, or a poll already running, returns Empty at once, and callers that
            // assign the result then hold Empty.
            if (_isServiceInProcess || id == string.Empty)
            {
                return baccaratModel;
            }

            _isServiceInProcess = true;

            while (IsControllerAlive)
            {
                var newModel = isRestoreGame
                    ? await BaccaratService.GetBaccaratGameModelByFeatureId(id)
                    : await BaccaratService.GetBaccaratGameModelByGuid(id);
                if (newModel != BaccaratGameModel.Empty)
                {
                    baccaratModel = newModel;
                    break;
                }

                // A just-played guid is not retried; the next pass queries the feature id with no
                // delay. Example: a new coin for finished guid g1 returns Empty, so the loop
                // switches to FeatureId.
                if (_lastPlayedGuide == id)
                {
                    isRestoreGame = true;
                    id = _baccaratData.FeatureId;
                }
                else
                {
                    Log.Error($"Failed to get baccarat game model for id: {id}, model is empty");
                    try
                    {
                        // Otherwise the loop retries every 20 seconds; cancelling StopToken throws
                        // TaskCanceledException and ends the loop with Empty.
                        await Task.Delay(20000, StopToken);
                    }
                    catch (TaskCanceledException)
                    {
                        break;
                    }
                }
            }

            _isServiceInProcess = false;

            return baccaratModel;
        }
    }
}
