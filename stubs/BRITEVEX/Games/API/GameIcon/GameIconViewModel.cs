// Stand-in for the framework's game icon view model (BRITEVEX.Games.API.GameIcon.GameIconViewModel): the game an icon shows.
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.GameIcon
{
    public class GameIconViewModel
    {
        public GameModel GameModel { get; set; }
    }
}
