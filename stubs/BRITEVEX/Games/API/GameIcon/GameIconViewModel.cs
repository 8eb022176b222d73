// Stand-in for the framework's game icon view model (BRITEVEX.Games.API.GameIcon.GameIconViewModel): the game an icon shows,
// and the player's click on the icon (raised by the icon's node).
using System;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.GameIcon
{
    public class GameIconViewModel
    {
        public GameModel GameModel { get; set; }

        /// <summary>Whether the icon shows the game as a tournament's (the tournament panel's icons set it).</summary>
        public bool IsTournamania { get; set; }

        public event Action<GameIconViewModel> Clicked;

        internal void OnClicked() => Clicked?.Invoke(this);
    }
}
