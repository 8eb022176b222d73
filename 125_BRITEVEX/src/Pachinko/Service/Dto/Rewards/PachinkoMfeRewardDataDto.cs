/*
 * Reward data with source type, source id, game type and game uid as strings.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoMfeRewardDataDto : PachinkoRewardDataDto
    {
        public string sourceType;
        public string sourceId;
        public string gameType;
        public string gameUid;
    }
}
