/*
 * Pairs a bonus game's data with its list of field pick infos, both stored as given in read-only
 * fields for whoever renders the reward.
 */
using System.Collections.Generic;
using BonusGame.Api.Model.Dto;

namespace BRITEVEX.BonusGame.Common
{
    public class BonusGameFieldPickRewardDataDto
    {
        public readonly BonusGameData BonusGameData;
        public readonly IReadOnlyList<BonusGameFieldPickInfo> BonusGameFieldPickInfos;

        public BonusGameFieldPickRewardDataDto(BonusGameData bonusGameData, IReadOnlyList<BonusGameFieldPickInfo> bonusGameFieldPickInfos)
        {
            BonusGameData = bonusGameData;
            BonusGameFieldPickInfos = bonusGameFieldPickInfos;
        }
    }
}
