// Stand-in for BRITEVEX.Sharing.Service.ISharingService (the framework's sharing contract): shares a sharing on the
// player's network.
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;

namespace BRITEVEX.Sharing.Service
{
    public interface ISharingService
    {
        bool IsSharingProhibited { get; }

        Task<ShareOperationResult> Share(ISharing sharing, CancellationToken cancellationToken);
    }
}
