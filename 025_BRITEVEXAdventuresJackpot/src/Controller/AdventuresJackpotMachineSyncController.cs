/*
 * Starts an adventures jackpot mini-game from the slot machine once two conditions meet: the
 * communal jackpot service has offered a mini-game id, and the machine reports no slot activity.
 * Both the slot activity event and the service's availability callback call TryStartMiniGame, so
 * whichever arrives second triggers the launch; SpinStarted clears the idle flag. A launch first
 * requests the selected chapter data over the event bus to learn the difficulty, then runs the
 * play mini-game command with the stored id and difficulty. The running flag blocks overlapping
 * launches until the outcome is handled.
 */
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Exceptions;
using EventBus.Request.Publish;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AdventuresJackpot.API.Enum;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommunalJackpot.API.Service;
using BRITEVEX.EventBusExtensions.Slots;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotMachineSyncController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventuresJackpotMachineSyncController));
        
        private readonly IEventBusService _eventBusService;
        private readonly ICommandFactory _commandFactory;
        private readonly ICommunalJackpotService _communalJackpotService;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// IsDifficultyValid copies this from the chapter data and ShowMiniGame reads it, so it
        /// only has meaning inside one launch chain.
        /// </summary>
        private int _difficulty;
        /// <summary>
        /// True only while the last slot activity update reported no activity and no spin has
        /// started since.
        /// </summary>
        private bool _isNoSlotActivity;
        private bool _isMiniGameRunning;
        /// <summary>
        /// Empty when no mini-game is pending; MiniGamePlayed clears it after each attempt.
        /// </summary>
        private string _gameId;

        public AdventuresJackpotMachineSyncController(IEventBusService eventBusService, 
            ICommandFactory commandFactory, ICommunalJackpotService communalJackpotService)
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
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", OnSpinStarted));
            _subscriptions.Add(_eventBusService.Subscribe<SlotActivityContext>("BRITEVEX.Machines:SlotActivities", "SlotActivitiesUpdated", HandleSlotActivitiesEvent));

            // This is a plain C# event, so OnDispose must detach the handler, or the service keeps
            // invoking a disposed controller.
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
            // Example: an id that arrives mid-spin is kept; the next update with NoSlotActivity
            // true finds all three conditions met and starts one launch.
            if (_isNoSlotActivity && !string.IsNullOrEmpty(_gameId) && !_isMiniGameRunning)
            {
                _isMiniGameRunning = true;
                Observable.FromAsync(GetDifficultyData)
                    .ThenIf(IsDifficultyValid, ShowMiniGame, false, StopToken)
                    .ThenIf(MiniGamePlayed, ResetData, false, StopToken);
            }
        }

        private Task<bool> ResetData()
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Clears the pending id and the running flag whether or not the command succeeded, so a
        /// failed launch is logged and not retried until a new id arrives.
        /// </summary>
        private bool MiniGamePlayed(bool played)
        {
            if (!played)
            {
                Log.Error("Failed to start wheel from machine");
            }
            _gameId = string.Empty;
            _isMiniGameRunning = false;
            return played;
        }

        private Task<bool> ShowMiniGame()
        {
            return _commandFactory.Get<IAdventuresJackpotPlayMiniGameCommand>().Execute(this, _gameId, _difficulty, LaunchSource.SlotMachine);
        }

        private bool IsDifficultyValid(AdventuresSelectedChapterData data)
        {
            if (data == null)
            {
                return false;
            }

            _difficulty = data.SelectedDifficulty;
            return true;
        }

        /// <summary>
        /// Returns null when nothing handles the request, and IsDifficultyValid treats null as a
        /// reason to stop the chain.
        /// </summary>
        private async Task<AdventuresSelectedChapterData> GetDifficultyData()
        {
            try
            {
                return await _eventBusService.PublishRequest<AdventuresSelectedChapterData>(
                        "BRITEVEX.Adventures", "GetAdventuresData",
                        new UnitSerializable(), StopToken)
                    .Task;
            }
            catch (EventBusNoSubscribersException)
            {
                Log.Error("Failed to get adventures data");
                return null;
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _communalJackpotService.MiniGameAvailableAction -= OnMiniGameAvailable;
        }
    }
}
