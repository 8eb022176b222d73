/*
 * Immutable result of one pick in the bonus, handed to the input processor, which merges
 * PickedItemsIds into its own list of already-picked buttons so those stay disabled on the next
 * wait.
 */
using BRITEVEX.GameNRE.Model.Data;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Dto
{
    public class GetMeAStoryJPBonusClickModel : MiniGameClickModel
    {
        public readonly BonusPickItemInfoTree CurrentItem;
        /// <summary>
        /// Ids are button indices; the input processor skips ids it already holds, so repeats here
        /// are harmless.
        /// </summary>
        public readonly int[] PickedItemsIds;
        public readonly PrizeItem[] DimmedItems;
        public readonly int LeftPickCount;
        public readonly bool IsLastPick;
        public readonly double TotalWin;

        public GetMeAStoryJPBonusClickModel(MiniGameClickState state, int[] pickedItemsIds, BonusPickItemInfoTree currentItem, PrizeItem[] dimmedItems, int leftPickCount, bool isLastPick, double totalWin) : base(state)
        {
            PickedItemsIds = pickedItemsIds;
            CurrentItem = currentItem;
            DimmedItems = dimmedItems;
            LeftPickCount = leftPickCount;
            IsLastPick = isLastPick;
            TotalWin = totalWin;
        }
    }
}
