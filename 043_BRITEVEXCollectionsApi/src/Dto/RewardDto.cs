/*
 * A single reward; info is typed object, so readers must cast it.
 */
namespace BRITEVEX.Collections.Api.Dto
{
    public class RewardDto
    {
        public string rewardType;

        public object info;
    }
}
