// Stand-in for the framework's event-stream events of the clan challenges (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>The player tapped collect on a challenge's milestone reward in the challenge arena.</summary>
        public static EventStreamEvent ClanChallengesArenaCollectRewardClickedEvent(string challengeId, string clanId, string rewardId) =>
            Event(nameof(ClanChallengesArenaCollectRewardClickedEvent), ("challengeId", challengeId), ("clanId", clanId), ("rewardId", rewardId));

        /// <summary>The challenge arena was shown, from where and at which widget position.</summary>
        public static EventStreamEvent ClanChallengesArenaOpenedEvent(string challengeId, string clanId, string source, string widgetPosition) =>
            Event(nameof(ClanChallengesArenaOpenedEvent), ("challengeId", challengeId), ("clanId", clanId), ("source", source), ("widgetPosition", widgetPosition));

        /// <summary>The challenge arena was closed.</summary>
        public static EventStreamEvent ClanChallengesArenaClosedEvent(string challengeId, string clanId) =>
            Event(nameof(ClanChallengesArenaClosedEvent), ("challengeId", challengeId), ("clanId", clanId));

        /// <summary>The player tapped the challenge's call-to-action button in the challenge arena.</summary>
        public static EventStreamEvent ClanChallengesArenaCtaButtonClickedEvent(string challengeId, string clanId) =>
            Event(nameof(ClanChallengesArenaCtaButtonClickedEvent), ("challengeId", challengeId), ("clanId", clanId));
    }
}
