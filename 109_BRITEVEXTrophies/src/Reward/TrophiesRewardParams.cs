/*
 * Carries the reward presenter's input: the reward SKUs to show, plus the trophy group and index
 * used to build the reward image asset id and name.
 */
using System.Collections.Generic;

namespace BRITEVEX.Trophies.Reward
{
    public class TrophiesRewardParams    {
        public readonly List<TrophiesRewardSku> Reward;
        public readonly int Index;
        public readonly string TrophyGroup;

        public TrophiesRewardParams(List<TrophiesRewardSku> reward, string trophyGroup, int index)
        {
            Reward = reward;
            Index = index;
            TrophyGroup = trophyGroup;
        }
    }
}
