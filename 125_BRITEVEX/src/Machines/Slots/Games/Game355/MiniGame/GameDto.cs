/*
 * Holds the server result of one pick: the revealed values, the chosen index and the bonus state
 * that follows.
 */
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Infra;

namespace BRITEVEX.Machines.Slots.Games.Game355.MiniGame
{
    public class GameDto : DtoBase
    {
        public long[] Values;
        public int SelectedIndex;
        public BonusState State;
    }
}
