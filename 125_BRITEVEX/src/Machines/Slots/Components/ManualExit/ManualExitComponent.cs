/*
 * Leaves the slot for an arena when the player asks to exit, when Cancel is called, or when a
 * CloseMachine bus message arrives. Player and Cancel exits pick the destination from the game's
 * model. If an exit popup assistant was supplied, they go ahead only after the player confirms.
 * The bus exit always goes to the default arena without asking. OnStart must run before any exit,
 * since it loads the game model and registers with the navigation stack.
 */
using System;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Threading;
using Newtonsoft.Json.Linq;
using SF.Common.Navigation;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.ManualExit.ExitAssistant;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.ManualExit {
    public class ManualExitComponent : SlotComponentBase, IIgnoredCancellable, ICancellable {

        private static readonly Logger Log = LogManager.Default.GetLogger("ManualExitComponent");

        private readonly IEventBusService _eventBusService;

        private readonly INavigationStack _navigationStack;
        private readonly IGamesProvider _gamesProvider;
        private IDisposable[] _subscriptions;
        private readonly IThreadEnvironment _gameThreadEnvironment;

        private readonly IExitPopupAssistant _exitPopupAssistant;
        private GameModel _gameInfo;

        public ManualExitComponent(IEventBusService eventBusService, INavigationStack navigationStack,
            IGamesProvider gamesProvider, IThreadEnvironment gameThreadEnvironment,
            IExitPopupAssistant exitPopupAssistant = null) {
            _eventBusService = eventBusService;
            _navigationStack = navigationStack;
            _gamesProvider = gamesProvider;
            _gameThreadEnvironment = gameThreadEnvironment;
            _exitPopupAssistant = exitPopupAssistant;
        }

        protected override void OnStart() {

            // The bus callback only triggers ExitToDefaultArena, so this path skips the
            // destination choice and the confirmation popup.
            _subscriptions = new[] {_eventBusService.SubscribeSimple(
                    "BRITEVEX.Machines", "CloseMachine", ExitToDefaultArena)
            };
            _navigationStack.Register(this);
            _gameInfo = _gamesProvider.GamesRepository.GetById(GameId);
        }

        protected override void OnStop() {
            _subscriptions.DisposeAll();
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e) {
            switch (e) {
                case ManualExitEvent _:
                    HandleExitEvent();
                    return true;
            }
            return base.HandleEvent(e);
        }

        /// <summary>
        /// Without an assistant, exits at once. With one, it waits for the popup and exits only if
        /// the player confirmed; a declined popup leaves the player in the slot.
        /// </summary>
        private async void HandleExitEvent() {
            var exitEvent = GetOpenArenaEvent();
            if (_exitPopupAssistant == null) {
                DispatchBubblingEvent(exitEvent);
            } else {
                var confirmed = await _exitPopupAssistant.GetExitPopupResult();
                if (confirmed) {
                    DispatchBubblingEvent(exitEvent);
                }
            }
        }

        private void ExitToDefaultArena() {
            // The dispatch is marshalled onto the game thread environment rather than run inside
            // the bus callback.
            _gameThreadEnvironment.MarshalAsync(() => {
                DispatchBubblingEvent(OpenArenaEvent.Default);
            });
        }

        /// <summary>
        /// Runs the same confirm-then-exit path as a ManualExitEvent.
        /// </summary>
        public virtual void Cancel() {
            HandleExitEvent();
        }

        /// <summary>
        /// SocialLift is checked first, so a game with both flags goes to SocialLift; a game with
        /// neither goes to the default arena.
        /// </summary>
        private OpenArenaEvent GetOpenArenaEvent() {
            if (_gameInfo.IsSocialLiftEnabled) {
                return new OpenArenaEvent(global::BRITEVEX.Contracts.Arena.ArenaDestination.SocialLift);
            }
            if (_gameInfo.IsAdventureRoom) {
                return new OpenArenaEvent(global::BRITEVEX.Contracts.Arena.ArenaDestination.MermaidsNight);
            }
            return OpenArenaEvent.Default;
        }

        protected override void OnDispose() {
            base.OnDispose();
            _navigationStack.Unregister(this);
        }
    }
}
