/*
 * Immutable bundle that describes a free-spins reward coming out of a bonus game. The constructor
 * sets every value once, and each is exposed as a readonly field. All but the first four arguments
 * have defaults, so callers usually pass only the bonus data, spin count, mode and game fields.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.BonusGame.Common
{
    public class BonusFreeSpinsRewardDataDto
    {
        public readonly BonusGameData BonusGameData;
        public readonly int FreeSpins;
        public readonly int FreeSpinMode;
        /// <summary>
        /// The array here and the list below are stored by reference as passed. Readonly fixes only
        /// the reference, not their contents.
        /// </summary>
        public readonly int[] GameFields;
        public readonly double InitialFsWinAmount;
        [System.Obsolete("Need to remove after full migration to smartBets")]
        public readonly double BetValue;
        public readonly double TotalBetValue;
        public readonly BonusFreeSpinsRewardDataTypes BonusFsRewardType;
        public readonly double FreeSpinsAmount;
        public readonly List<double> ExternalGameCombinationAmounts;
        public readonly int Multiplier;

        /// <summary>
        /// Defaults are zero for the amounts and both bet values, AddFreeSpins for the reward type
        /// and 1 for the multiplier. ExternalGameCombinationAmounts defaults to null, not an empty
        /// list.
        /// </summary>
        public BonusFreeSpinsRewardDataDto(BonusGameData bonusGameData, int freeSpins, int freeSpinMode, int[] gameFields, double initialFsWinAmount = 0, double betValue = 0, BonusFreeSpinsRewardDataTypes bonusFsRewardType = BonusFreeSpinsRewardDataTypes.AddFreeSpins,
                                           double freeSpinsAmount = 0.0, List<double> externalGameCombinationAmounts = null, double totalBetValue = 0, int multiplier = 1)
        {    
            BonusGameData = bonusGameData;
            FreeSpins = freeSpins;
            FreeSpinMode = freeSpinMode;
            GameFields = gameFields;
            InitialFsWinAmount = initialFsWinAmount;
            BetValue = betValue;
            TotalBetValue = totalBetValue;
            BonusFsRewardType = bonusFsRewardType;
            FreeSpinsAmount = freeSpinsAmount;
            ExternalGameCombinationAmounts = externalGameCombinationAmounts;
            Multiplier = multiplier;
        }
    }
}
