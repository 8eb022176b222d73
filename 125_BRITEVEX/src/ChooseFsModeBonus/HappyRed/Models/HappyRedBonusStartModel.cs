/*
 * Start model for HappyRed that keeps the configured multipliers and the preview's combination win
 * amounts alongside the base state. The base always receives an empty int array, and the action
 * builder multiplies CombinationsWinAmounts[0] by each multiplier.
 */
namespace BRITEVEX.ChooseFsModeBonus.HappyRed.Models
{
    #region

    using System.Collections.Generic;
    using BRITEVEX.ChooseFsModeBonus.BonusGameContainer.Models;
    using BRITEVEX.MinigameCore.Dto;

    #endregion

    public class HappyRedBonusStartModel : ChooseFsModeBonusStartModel
    {
        public readonly IReadOnlyList<double> CombinationsWinAmounts;

        public readonly IReadOnlyList<double> Multipliers;

        public HappyRedBonusStartModel(MiniGameStartState state, IReadOnlyList<double> multipliers, IReadOnlyList<double> combinationsWinAmounts)
            : base(state, new int[0])
        {
            Multipliers = multipliers;
            CombinationsWinAmounts = combinationsWinAmounts;
        }
    }
}
