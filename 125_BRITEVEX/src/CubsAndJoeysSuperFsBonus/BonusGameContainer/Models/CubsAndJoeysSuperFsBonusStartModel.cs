/*
 * Super free-spins start model holding the mode, free spins count and total bet from the preview;
 * the action builder displays them and the data builder reuses them.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.CubsAndJoeysSuperFsBonus.BonusGameContainer.Models
{
    public class CubsAndJoeysSuperFsBonusStartModel : MiniGameStartModel
    {
        public readonly int FsMode;
        public readonly int FreeSpinsCount;
        public readonly double TotalBetValue;

        public CubsAndJoeysSuperFsBonusStartModel(MiniGameStartState state, int fsMode, int freeSpinsCount, double totalBetValue) : base(state)
        {
            FsMode = fsMode;
            FreeSpinsCount = freeSpinsCount;
            TotalBetValue = totalBetValue;
        }
    }
}
