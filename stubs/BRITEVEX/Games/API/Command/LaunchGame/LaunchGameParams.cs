// Stand-in for the framework's game launch request (BRITEVEX.Games.API.Command.LaunchGame.LaunchGameParams): the icon of
// the game to launch, where the launch came from and the lobby room it was made in.
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Command.LaunchGame
{
    public class LaunchGameParams
    {
        public GameIconViewModel GameIconViewModel { get; set; }

        public GameLaunchSource LaunchSource { get; set; }

        /// <summary>The lobby room the game is launched from (a jackpot restored in a room goes back to it).</summary>
        public BRITEVEX.Contracts.Arena.ArenaRoom Room { get; set; }
    }
}
