/*
 * Bundles what the game needs to start: the start state, the average bet, the running total and
 * the item table. The start state goes both to the MiniGameStartModel base and to the StartState
 * field. IsNonSlotLaunch is filled from the showInfoOnStart argument.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RoyalFlipBonus.BonusGameContainer.Models
{
    public class RoyalFlipBonusStartModel : MiniGameStartModel
    {
        public readonly MiniGameStartState StartState;
        public readonly double AverageBet;
        public readonly double TotalAmount;
        public readonly RoyalFlipBonusTableModel Table;
        public readonly bool IsNonSlotLaunch;

        public RoyalFlipBonusStartModel(MiniGameStartState startState, double averageBet, double cumulatedMultiplier,
            RoyalFlipBonusTableModel table, bool showInfoOnStart) :base(startState)
        {
            StartState = startState;
            AverageBet = averageBet;
            TotalAmount = cumulatedMultiplier;
            Table = table;
            IsNonSlotLaunch = showInfoOnStart;
        }
    }
}
