/*
 * Carries the data for one pick step of the bonus round: the picked item tree, the prize items to
 * restore and to dim, how many picks remain and whether this is the last pick, plus the bonus game
 * state, which goes to BonusDtoBase.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Data;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game398.Bonus
{
	class PrinceBonusDto : BonusDtoBase
    {
        public readonly BonusPickItemInfoTree CurrentItem;
        public readonly PrizeItem[] RestoredItems;
        public readonly PrizeItem[] DimmedItems;
        public readonly int LeftPickCount;
        public readonly bool IsLastPick;

        /// <summary>
        /// Stores each argument as given, with no checks. The two arrays are kept by reference, not
        /// copied, so a null or a later change made by the caller shows through the read-only
        /// fields.
        /// </summary>
        public PrinceBonusDto(
            BonusPickItemInfoTree currentItem,
            PrizeItem[] restoredItems,
            PrizeItem[] dimmedItems,
            int leftPickCount,
            bool isLastPick, 
            BonusGameState bonusGameState) : base(bonusGameState)
        {
            CurrentItem = currentItem;
            RestoredItems = restoredItems;
            DimmedItems = dimmedItems;
            LeftPickCount = leftPickCount;
            IsLastPick = isLastPick;
        }
    }
}
