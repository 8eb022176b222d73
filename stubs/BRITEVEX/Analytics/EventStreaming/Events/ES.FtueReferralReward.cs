// Stand-in for the framework's event-stream events of the referral invite (BRITEVEX.Analytics.EventStreaming.Events.ES).
using EventStreaming;

namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public static partial class ES
    {
        /// <summary>A step of the referral invite: the link shared, sent or clicked.</summary>
        public static EventStreamEvent FtueReferralInviteLinkEvent(string action) => Event(nameof(FtueReferralInviteLinkEvent), ("action", action));
    }
}
