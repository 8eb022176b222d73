/*
 * Holds a reward id and its rewards, which the collected-reward builder validates and converts.
 */
namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapCollectedRewardDto
    {
        public string rewardId;
        public LevelMapRewardDto[] rewards;
    }
}
