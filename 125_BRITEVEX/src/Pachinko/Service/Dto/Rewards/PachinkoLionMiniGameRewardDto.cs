/*
 * Reward data with a hero id and a hero level.
 */
namespace BRITEVEX.Pachinko.Service.Dto.Rewards
{
    public class PachinkoLionMiniGameRewardDto : PachinkoRewardDataDto
    {
        public int heroId;
        public int heroLevel;
    }
}
