/*
 * Starts a saga jackpot mini game on the machine when two conditions meet: the communal jackpot
 * service has announced a game id, and the slot reports no activity. Each event updates its half
 * of the state and calls TryStartMiniGame, so the game starts on whichever arrives last, while a
 * spin start clears the no-activity flag. A running flag blocks a second launch until the play
 * command finishes; after that, the game id and the flag are reset whatever the outcome.
 */
namespace BRITEVEX.SagaJackpot.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Autofac;
    using Command;
    using CommunalJackpot.API.Service;
    using EventBus;
    using EventBus.Extensions;
    using EventBusExtensions.Slots;
    using Monosyne.Ext;
    using SF.Common;
    using SF.Common.Controllers.Infra;
    using BRITEVEX.AutofacExtensions.Factories;
    using XLog;

    public class SagaJackpotMachineSyncController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private readonly ICommunalJackpotService _communalJackpotService;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private static readonly Logger _log = LogManager.Default.GetLogger("SagaJackpotMachineSyncController");
        /// <summary>
        /// True after a SlotActivitiesUpdated event reports no activity, and false again from the
        /// next spin start.
        /// </summary>
        private bool _isNoSlotActivity;
        /// <summary>
        /// Set while the play command is in flight so that overlapping events cannot launch a
        /// second game.
        /// </summary>
        private bool _isMiniGameRunning;
        /// <summary>
        /// Game id announced by the communal jackpot service; empty or null means nothing is
        /// pending.
        /// </summary>
        private string _gameId;

        public SagaJackpotMachineSyncController(IEventBusService eventBusService, ICommandFactory commandFactory, ICommunalJackpotService communalJackpotService)
        {
            _eventBusService = eventBusService;
            _commandFactory = commandFactory;
            _communalJackpotService = communalJackpotService;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple(WorldAddressesWrapper.MachinesActivityAddress, MachinesActivityKeys.SpinStarted, OnSpinStarted));
            _subscriptions.Add(_eventBusService.Subscribe<SlotActivityContext>(WorldAddressesWrapper.SlotActivitiesAddress, SlotActivitiesKeys.SlotActivitiesUpdated, HandleSlotActivitiesEvent));
            // A plain .NET event on the service, removed again in OnDispose.
            _communalJackpotService.MiniGameAvailableAction += OnMiniGameAvailable;
        }

        private void HandleSlotActivitiesEvent(SlotActivityContext context)
        {
            _isNoSlotActivity = context.NoSlotActivity;
            TryStartMiniGame();
        }

        private void OnSpinStarted()
        {
            _isNoSlotActivity = false;
        }

        private void OnMiniGameAvailable(string gameId)
        {
            _gameId = gameId;
            TryStartMiniGame();
        }

        private void TryStartMiniGame()
        {
            // Example: a game is announced mid-spin, so it is stored but not started; a later
            // activity update with NoSlotActivity true finds the id and starts it.
            if (_isNoSlotActivity && !string.IsNullOrEmpty(_gameId) && !_isMiniGameRunning)
            {
                // Set before launching, so an event arriving while the command runs sees the flag
                // and returns.
                _isMiniGameRunning = true;
                var observable = Observable.FromAsync(ShowMiniGame);
                // MiniGamePlayed receives the command's bool; ResetData runs after it only on
                // true, false is the fallback, and StopToken cancels the chain.
                observable.ThenIf(MiniGamePlayed, ResetData, false, StopToken);
            }
        }

        private Task<bool> ResetData()
        {
            return Task.FromResult(true);
        }

        private bool MiniGamePlayed(bool played)
        {
            if (!played)
            {
                _log.Error("Failed to start wheel from machine");
            }

            // Cleared even on failure, so a failed play drops the id and the controller waits for
            // the service to announce a game again.
            _gameId = string.Empty;
            _isMiniGameRunning = false;
            return played;
        }

        private Task<bool> ShowMiniGame()
        {
            // The same play command that the external request handler uses, keyed by the pending
            // game id.
            return _commandFactory.Get<SagaJackpotPlayMiniGameCommand>().Execute(this, _gameId);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            // Without removing the handler, the service would keep a reference and keep calling
            // into this disposed controller.
            _communalJackpotService.MiniGameAvailableAction -= OnMiniGameAvailable;
        }
    }
}
