// Stand-in for the framework's game launch request (BRITEVEX.Games.API.Command.LaunchGame.LaunchGameParams): the icon of
// the game to launch and where the launch came from.
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Command.LaunchGame
{
    public class LaunchGameParams
    {
        public GameIconViewModel GameIconViewModel { get; set; }

        public GameLaunchSource LaunchSource { get; set; }
    }
}
