/*
 * Reward data holding a nested game record with a template id and a game type string.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoMiniGameRewardDto : PachinkoRewardDataDto
    {
        public PachinkoMiniGameSkuDto game;
    }

    public class PachinkoMiniGameSkuDto
    {
        public int templateId;
        public string gameType;
    }
}
