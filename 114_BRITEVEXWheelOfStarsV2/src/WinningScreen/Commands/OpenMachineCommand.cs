/*
 * Launches a machine from the wheel. It looks up the game by id, builds its icon view model, and
 * sends a LaunchGame command through the generic command proxy with the launch source marked as
 * Wheel of Stars.
 */
using BRITEVEX.Games.API.Command.LaunchGame;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.MachineTypes.API.Models;
using BRITEVEX.Machines.API.Commands;
using BRITEVEX.Machines.FileFormat.Models;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Commands
{
    public class OpenMachineCommand : IOpenMachineCommand
    {
        private readonly GenericCommandProxy _commandProxy;
        private readonly IGamesProvider _gamesProvider;
        private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;

        public OpenMachineCommand(GenericCommandProxy commandProxy,
            IGamesProvider gamesProvider,
            IGameIconViewModelBuilder gameIconViewModelBuilder)
        {
            _commandProxy = commandProxy;
            _gamesProvider = gamesProvider;
            _gameIconViewModelBuilder = gameIconViewModelBuilder;
        }

        public void Execute(int machineId)
        {
            var machine = _gamesProvider.GamesRepository.GetById(machineId);
            var icon = _gameIconViewModelBuilder.Build(machine);

            var cmdParams = new LaunchGameParams
            {
                GameIconViewModel = icon,
                LaunchSource = GameLaunchSource.FromWheelOfStars
            };

            // The target activity and the command are chosen only by these two strings, so the
            // parameter type must match what that handler expects.
            _commandProxy.Execute("BRITEVEX.Machines:MachinesActivity", "LaunchGame", cmdParams);
        }
    }
}
