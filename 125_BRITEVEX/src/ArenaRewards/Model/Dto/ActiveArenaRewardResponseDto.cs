/*
 * Carries one active reward's id and bundle id from the server.
 */
namespace BRITEVEX.ArenaRewards.Model.Dto
{
    public class ActiveArenaRewardResponseDto
    {
        public string rewardId;
        public string bundleId;
    }
}
