/*
 * Bonus state at the start: the bet, the total, the current row, the per-row items and the win-all
 * flags. Before any click model exists, EiffelTowerBonusInputProcessor enables the items listed in
 * ItemsByRow[CurrentRow], so that row must exist.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models
{
    public class EiffelTowerBonusStartModel : MiniGameStartModel
    {
        public readonly double AverageBet;
        public readonly int CurrentRow;
        public readonly ItemDto[][] ItemsByRow;
        public readonly long TotalAmount;
        /// <summary>
        /// Stored here as a plain bool, while the click model derives it from its launch mode.
        /// </summary>
        public readonly bool IsNonSlotLaunch;
        public readonly bool[] WinAllInRow;

        public EiffelTowerBonusStartModel(MiniGameStartState state, double averageBet, int currentRow, long totalAmount,
            ItemDto[][] itemsByRow, bool[] winAllInRow, bool isNonSlotLaunch) : base(state)
        {
            AverageBet = averageBet;
            CurrentRow = currentRow;
            TotalAmount = totalAmount;
            ItemsByRow = itemsByRow;
            WinAllInRow = winAllInRow;
            IsNonSlotLaunch = isNonSlotLaunch;
        }
    }
}
