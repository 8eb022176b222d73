/*
 * Wraps the array of rewards returned by the collect call.
 */
namespace BRITEVEX.ArenaRewards.Model.Dto
{
    public class CollectArenaRewardResponseDto
    {
        public ArenaRewardDto[] rewardResults;
    }
}
