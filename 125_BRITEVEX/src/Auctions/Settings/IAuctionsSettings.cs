/*
 * Tracks seen auction screens: the welcome screen per run id, the auto-closed tooltip per time
 * challenge uid, and the challenge screen per run id and collected-item count, each with a check
 * call and a mark call.
 */
namespace BRITEVEX.Auctions.Settings
{
    public interface IAuctionsSettings
    {
        bool IsWelcomeScreenSeen(string auctionRunId);

        void MarkWelcomeScreenSeen(string auctionRunId);

        bool IsAutoClosedTooltipShown(string timeChallengeUid);

        void MarkAutoCloseTooltipSeen(string timeChallengeUid);

        bool IsChallengeScreenSeen(string auctionRunId, int collectedItemsCount);

        void MarkChallengeScreenSeen(string auctionRunId, int collectedItemsCount);
    }
}
