// Stand-in for the framework's event-stream events of the clan challenges (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player tapped collect on a challenge's milestone reward in the challenge arena.</summary>
        public static EventStreamEvent ClanChallengesArenaCollectRewardClickedEvent(string challengeId, string clanId, string rewardId) =>
            Event(nameof(ClanChallengesArenaCollectRewardClickedEvent), ("challengeId", challengeId), ("clanId", clanId), ("rewardId", rewardId));
    }
}
