/*
 * One named collection set as returned by the API calls, with its collections, status and two
 * reward arrays.
 */
namespace BRITEVEX.Collections.Api.Dto
{
    public class CollectionsSetDto
    {
        public string name;
        public CollectionDto[] collections;
        public string status;
        public RewardDto[] rewards;
        public RewardDto[] storedRewards;
        public string sessionUid;
    }
}
