/*
 * Link sharing: CanExecute can be checked first, and ShareLink returns a success flag
 * asynchronously.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FtueReferralReward.Sharing {
    public interface IShareLinkCommand {
        bool CanExecute { get; }

        Task<bool> ShareLink(string link, CancellationToken cancellationToken);
    }
}
