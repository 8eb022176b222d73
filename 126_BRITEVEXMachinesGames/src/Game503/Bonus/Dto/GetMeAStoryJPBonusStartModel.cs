/*
 * Immutable state for entering or resuming the bonus.
 */
using BRITEVEX.GameNRE.Model.Data;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game503.Bonus.Dto
{
    public class GetMeAStoryJPBonusStartModel : MiniGameStartModel
    {
        /// <summary>
        /// On the first wait, the input processor treats each entry's Id as an already-picked
        /// button index.
        /// </summary>
        public readonly PrizeItem[] RestoredItems;
        public readonly int LeftPickCount;
        public readonly bool IsLastPick;

        public GetMeAStoryJPBonusStartModel(MiniGameStartState state, PrizeItem[] restoredItems, int leftPickCount, bool isLastPick) : base(state)
        {
            RestoredItems = restoredItems;
            LeftPickCount = leftPickCount;
            IsLastPick = isLastPick;
        }
    }
}
