/*
 * Reuses the Game012 mini-game as is, except that its constructor turns on WithHideBehaviour.
 */
using BRITEVEX.Machines.Slots.Games.Game012.MiniGame;

namespace BRITEVEX.Machines.Games.Game519
{
    class MiniGame : Slots.Games.Game012.MiniGame.MiniGame
    {
        public MiniGame()
        {
            WithHideBehaviour = true;
        }
    }
}
