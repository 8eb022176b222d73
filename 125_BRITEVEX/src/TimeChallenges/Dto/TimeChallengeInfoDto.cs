/*
 * Data contracts for a time challenge as returned by the API; the shared base holds the run and
 * lane ids used to build unique ids.
 */
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.TimeChallenges.Dto
{
    public class TimeChallengeInfoDto : TimeChallengeInfoDtoBase
    {
        public string id;
        public string[] assetKeys;
        public TimeChallengeStatus status;
        public TimeChallengesUserStateDto state;
        public TimeChallengesGoalDto goal;
        public string bundleId;
        public string rewardId;
        public long ttl;
    }

    public class TimeChallengeInfoDtoBase
    {
        public string laneId;
        public string runId;
    }
}
