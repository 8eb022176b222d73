/*
 * Invites a referral user from a view context and returns success; the cancellation token is
 * optional.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;

namespace BRITEVEX.FtueReferralReward.Sharing {
    public interface IInviteReferralUserCommand {
        Task<bool> Execute(IViewContext viewContext, CancellationToken stopToken = default);
    }
}
