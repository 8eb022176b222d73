/*
 * Launches a game from the profile. Execute first makes sure the application is back in the lobby,
 * then sends the LaunchGame command with a Safe launch source. Leaving a non-lobby state is driven
 * by events. It publishes BackToLobby and waits for the arena to report it is ready.
 */
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using Nito.AsyncEx;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API;
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;

using EventBus.Extensions;

namespace BRITEVEX.PlayerProfile.Command
{
    public class OpenMachineCommand
    {
        private readonly IEventBusService _busService;
        private readonly IApplicationStateHolder _stateHolder;
        private readonly GenericCommandProxy _commandProxy;


        public OpenMachineCommand(IEventBusService busService,
            IApplicationStateHolder stateHolder,
            GenericCommandProxy commandProxy)
        {
            _busService = busService;
            _stateHolder = stateHolder;
            _commandProxy = commandProxy;
        }

        private async Task RedirectToLobby()
        {
            // When already in the lobby, the method returns at once and no events are exchanged.
            if (_stateHolder.ApplicationState != SF.Common.GameState.ApplicationState.Lobby)
            {
                var tcs = new TaskCompletionSource();
                // Subscribing before publishing ensures an ArenaReady raised during BackToLobby is
                // not missed. TrySetResult ignores repeat events.
                var arenaReady = _busService.SubscribeSimple("BRITEVEX.Arena", "ArenaReady", () => { tcs.TrySetResult(); });
                _busService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");
                // This await completes only once ArenaReady is received. The subscription is
                // disposed after it.
                await tcs.Task;
                arenaReady.DisposeIfNotNull();
            }
        }

        public async Task Execute(GameIconViewModel viewModel)
        {
            await RedirectToLobby();
            var launchParams = new LaunchGameParams {GameIconViewModel = viewModel, LaunchSource = GameLaunchSource.Safe};
            await _commandProxy.Execute("BRITEVEX.Machines:MachinesActivity", "LaunchGame", launchParams);
        }
    }
}
