/*
 * Wrapper holding a collected reward; a null wrapper or a null reward maps to null.
 */
namespace Melretix.Missions.Dtos.Rewards
{
    public class CollectRewardDto
    {
        public RewardDto reward;
    }
}
