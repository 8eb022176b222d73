/*
 * Carries the bonus state after a pick: the bet, the current row and its per-row items, the total,
 * the user's selection, the win-all flags, the last row's outcome, the win data and the launch
 * mode. EiffelTowerBonusInputProcessor reads ItemsByRow at CurrentRow + 1 to decide which item
 * widgets to enable for the next tap. The readonly fields fix only the references; the arrays they
 * point to stay writable.
 */
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.EiffelTowerBonus.BonusGameContainer.Models
{
    public class EiffelTowerBonusClickModel : MiniGameClickModel
    {
        public readonly double AverageBet;
        public readonly int CurrentRow;
        public readonly bool IsLastRow;
        public bool IsTicketGame { get; }
        public readonly ItemDto[] LastItemsInRow;
        public readonly ItemWinType LastWinType;
        public readonly long TotalAmount;
        public readonly int UserSelection;
        public readonly bool[] WinAllInRow;
        public BonusGameWinDataDto WinData { get; }
        public readonly ItemDto[][] ItemsByRow;
        /// <summary>
        /// Computed on each read from the stored mode, and true for every mode other than Slot. The
        /// start model stores the same flag as a plain bool.
        /// </summary>
        public bool IsNonSlotLaunch => _launchMode != BonusLaunchModes.Slot;
        private readonly BonusLaunchModes _launchMode;

        public EiffelTowerBonusClickModel(MiniGameClickState state, double averageBet, int currentRow,
            long totalAmount, ItemDto[][] itemsByRow, int userSelection, bool[] winAllInRow, bool isLastRow,
            ItemWinType lastWinType, ItemDto[] lastItemsInRow, bool isTicketGame, BonusGameWinDataDto winData, BonusLaunchModes launchMode)
            : base(state)
        {
            IsTicketGame = isTicketGame;
            WinData = winData;
            AverageBet = averageBet;
            CurrentRow = currentRow;
            TotalAmount = totalAmount;
            ItemsByRow = itemsByRow;
            UserSelection = userSelection;
            WinAllInRow = winAllInRow;
            IsLastRow = isLastRow;
            LastWinType = lastWinType;
            LastItemsInRow = lastItemsInRow;
            _launchMode = launchMode;
        }
    }
}
