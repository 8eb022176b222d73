/*
 * Wraps the server's list of per-option pick rewards in one reply object.
 */
namespace BRITEVEX.ExtraPicksIndication.Model.Dto
{
    public class ExtraPicksRewardsDto
    {
        public ExtraPicksRewardDto[] rewards;
    }
}
