/*
 * Read-only bundle describing a respins reward: the bonus game data, total and current counts, the
 * win from combinations, the respin mode and an optional list of external game combination
 * amounts.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.BonusGame.Common
{
    public class BonusRespinsRewardDataDto
    {
        public readonly BonusGameData BonusGameData;
        public readonly int Total;
        public readonly int Current;
        public readonly double CombinationsWinAmount;
        public readonly int RespinMode;
        public readonly List<double> ExternalGameCombinationAmounts;

        public BonusRespinsRewardDataDto(BonusGameData bonusGameData,
            int total,
            int current,
            double combinationsWinAmount,
            int respinMode,
            List<double> externalGameCombinationAmounts = null)
        {
            BonusGameData = bonusGameData;
            Total = total;
            Current = current;
            CombinationsWinAmount = combinationsWinAmount;
            RespinMode = respinMode;
            // Left null when the caller omits the list, so readers must check it before iterating.
            ExternalGameCombinationAmounts = externalGameCombinationAmounts;
        }
    }
}
