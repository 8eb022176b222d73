/*
 * Remembers in user settings, as one string each, the last auction run whose welcome screen was
 * seen, the last time challenge whose auto-close tooltip was shown, and the last challenge screen
 * seen. Each Mark call overwrites the stored string and the matching Is call compares against it,
 * so only the most recent key counts as seen. Marking run B after run A makes
 * IsWelcomeScreenSeen("A") false again.
 */
using BRITEVEX.Auctions.Service;
using SF.Common;
using SF.Common.Settings;
using XLog;

namespace BRITEVEX.Auctions.Settings
{
    public class AuctionsSettings : IAuctionsSettings
    {
        public const string LastRunIdProperty = "LastSeenWelcomeScreenForAuctionRun";
        public const string LastChallengeUidProperty = "LastSeenTooltipForChallengeUid";
        public const string LastChallengeScreenUidProperty = "LastSeenChallengeScreenUid";
        
        private readonly SettingProperty<string> _lastSeenWelcomeScreenForAuctionRun;
        private readonly SettingProperty<string> _lastSeenTooltipForChallengeUid;
        private readonly SettingProperty<string> _lastSeenChallengeScreen;

        public AuctionsSettings(IUserSettingsProvider provider)
        {
            // All three properties are read with an empty-string default under the public key
            // constants, which are the names stored in the user settings.
            _lastSeenWelcomeScreenForAuctionRun = provider.GetProperty(LastRunIdProperty, string.Empty);
            _lastSeenTooltipForChallengeUid = provider.GetProperty(LastChallengeUidProperty, string.Empty);
            _lastSeenChallengeScreen = provider.GetProperty(LastChallengeScreenUidProperty, string.Empty);
        }

        public bool IsWelcomeScreenSeen(string auctionRunId)
        {
            return _lastSeenWelcomeScreenForAuctionRun.HasValue &&
                _lastSeenWelcomeScreenForAuctionRun.Value == auctionRunId;
        }

        public void MarkWelcomeScreenSeen(string auctionRunId)
        {
            _lastSeenWelcomeScreenForAuctionRun.Value = auctionRunId;
        }

        public bool IsAutoClosedTooltipShown(string timeChallengeUid)
        {
            return _lastSeenTooltipForChallengeUid.HasValue && _lastSeenTooltipForChallengeUid.Value == timeChallengeUid;
        }
        
        public void MarkAutoCloseTooltipSeen(string timeChallengeUid)
        {
            _lastSeenTooltipForChallengeUid.Value = timeChallengeUid;
        }
        
        public bool IsChallengeScreenSeen(string auctionRunId, int collectedItemsCount){
            // The key joins run id and item count, so run "r7" with 3 items stores "r7_3";
            // collecting a fourth item gives "r7_4", and the screen counts as unseen again.
            return _lastSeenChallengeScreen.HasValue && _lastSeenChallengeScreen.Value == $"{auctionRunId}_{collectedItemsCount}";
        }

        public void MarkChallengeScreenSeen(string auctionRunId, int collectedItemsCount){
            _lastSeenChallengeScreen.Value = $"{auctionRunId}_{collectedItemsCount}";
        }
    }
}
