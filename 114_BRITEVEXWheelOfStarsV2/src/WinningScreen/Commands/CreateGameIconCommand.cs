/*
 * Builds a scene node for a game icon: it looks up the machine by id, marks it as in game-mania
 * state, builds its icon view model and returns the created icon's view container.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.View;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Commands
{
    internal class CreateGameIconCommand : ICreateGameIconCommand
    {
        private readonly IGamesProvider _gamesProvider;
        private readonly IGameIconFactory _gameIconFactory;
        private readonly IGameIconViewModelBuilder _viewModelBuilder;

        public CreateGameIconCommand(IGamesProvider gamesProvider,
            IGameIconFactory gameIconFactory, 
            IGameIconViewModelBuilder viewModelBuilder)
        {
            _gamesProvider = gamesProvider;
            _gameIconFactory = gameIconFactory;
            _viewModelBuilder = viewModelBuilder;
        }

        public AbstractNode Create(int machineId)
        {
            var machine = _gamesProvider.GamesRepository.GetById(machineId);

            if (machine == null)
            {
                // A missing machine gives null, which callers store as the reward's machine icon.
                return null;
            }

            // The state is set before Build, so the view model is built from the updated machine.
            machine.SetGameManiaState(true);

            var iconViewModel = _viewModelBuilder.Build(machine);

            var icon = _gameIconFactory.CreateIcon(iconViewModel);

            return icon.ViewContainer;
        }
    }
}
