/*
 * Click model for the SilverLion bonus, adding per-combination amounts and per-item features to
 * the base click data that the action builder reads.
 */
using System.Collections.Generic;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.ChooseFsModeBonus.SilverLionCG.Models
{
    public class SilverLionCGBonusClickModel : ChooseFsModeBonusClickModel
    {
        /// <summary>
        /// Indexed by feature value in the action builder, in the order of the response's
        /// combinations.
        /// </summary>
        public readonly IReadOnlyList<double> CombinationsWinAmounts;
        /// <summary>
        /// One entry per item, indexed by item position. Each value is used as an index into
        /// CombinationsWinAmounts.
        /// </summary>
        public readonly IReadOnlyList<int> Features;

        public SilverLionCGBonusClickModel(MiniGameClickState state,
             BonusFreeSpinsRewardDataDto freeSpinsRewardDataDto, int selectedItemIndex,
             int itemsCount, IReadOnlyList<double> combinationsWinAmounts, IReadOnlyList<int> features) :
            base(state, freeSpinsRewardDataDto, selectedItemIndex, itemsCount)
        {
            CombinationsWinAmounts = combinationsWinAmounts;
            Features = features;
        }
    }
}
