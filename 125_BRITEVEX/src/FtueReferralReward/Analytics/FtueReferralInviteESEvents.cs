/*
 * Event name strings for referral invite link analytics; the Sharing constant's value orders its
 * words differently from its name.
 */
namespace BRITEVEX.FtueReferralReward.Analytics {
    public static class FtueReferralInviteESEvents {
        public const string ReferralInviteLinkSharing = "ReferralInviteSharingLink";
        public const string ReferralInviteLinkShared = "ReferralInviteLinkShared";
        public const string ReferralInviteLinkClicked = "ReferralInviteLinkClicked";
    }
}
