// Stand-in for the framework's installation tracking request ("General"/"TrackInstallationCommand",
// BRITEVEX.EventBusExtensions.Params.Analytics): the link the install came from and the referring user's ids.
namespace BRITEVEX.EventBusExtensions.Params.Analytics
{
    public class TrackInstallationEventBusCommandParams
    {
        public TrackInstallationEventBusCommandParams(string source, string referralUserId, string referralSessionId)
        {
            Source = source;
            ReferralUserId = referralUserId;
            ReferralSessionId = referralSessionId;
        }

        public string Source { get; }

        public string ReferralUserId { get; }

        public string ReferralSessionId { get; }
    }
}
