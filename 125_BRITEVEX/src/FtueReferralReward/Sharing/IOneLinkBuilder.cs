/*
 * Builds a share link asynchronously from referral user and session ids; the work can be
 * cancelled.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FtueReferralReward.Sharing {
    public interface IOneLinkBuilder {
        Task<string> BuildOneLinkAsync(string referralUserId, string referralSessionId, CancellationToken cancellationToken);
    }
}
