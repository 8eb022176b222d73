/*
 * When the end-of-free-spins state is exited, returns the player to the last opened slot or,
 * failing that, to the lobby. It asks the protocol game API source for the last open slot id; a
 * real id leads to a SwitchGame event carrying that game's model and tournament contest, and -1
 * leads to a BackToLobbyCommand. The handler is subscribed in OnInitialize and removed in
 * OnDispose only when the state machine has a FreeSpin state.
 */
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.ProtocolGameApiProvider;
using BRITEVEX.Tournamania.API.Contracts;
using BRITEVEX.Games.API.Games;
using EventBus;

namespace BRITEVEX.Machines.Slots.Components
{
    public class BackToPreviousLocationEndOfFreespinComponent : SlotComponentBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly IProtocolGameApiSource _protocolGameApiSource;
        private readonly ITournamaniaService _tournamaniaService;
        private readonly IGamesProvider _gamesProvider;

        public BackToPreviousLocationEndOfFreespinComponent(IEventBusService eventBusService, IProtocolGameApiSource protocolGameApiSource, ITournamaniaService tournamaniaService,
            IGamesProvider gamesProvider)
        {
            _eventBusService = eventBusService;
            _protocolGameApiSource = protocolGameApiSource;
            _tournamaniaService = tournamaniaService;
            _gamesProvider = gamesProvider;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (GameEnvironment.GameStateMachine.FreeSpin != null)
                GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited += OnFreespinFinished;
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            if (GameEnvironment.GameStateMachine.FreeSpin != null)
                GameEnvironment.GameStateMachine.EndOfFreeSpins.Exited -= OnFreespinFinished;
        }

        private void OnFreespinFinished()
        {
            var lastGameId = _protocolGameApiSource.GetLastOpenSlotId();
            // -1 means there is no last open slot, so control falls through to the lobby branch.
            if (lastGameId != -1)
            {
                // The contest id returned for the game travels together with the game model in the
                // SwitchGameEvent.
                var tournamentId = _tournamaniaService.GetContestForGame(lastGameId);
                var gameModel = _gamesProvider.GamesRepository.GetById(lastGameId);
                // On this path the component only publishes on the "BRITEVEX.Shared:Games" channel
                // under "SwitchGame" and does not navigate by itself.
                _eventBusService.Publish("BRITEVEX.Shared:Games", "SwitchGame",
                    new SwitchGameEvent(gameModel, tournamentId));
            }
            else
            {
                var backToLobbyCommand = new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.None);
                backToLobbyCommand.Execute();
            }
        }
    }
}
