/*
 * Waits by sync type rather than by context object, cancellable through the token.
 */
namespace BRITEVEX.Auctions.View.Sync
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;

    public interface IAuctionsSyncContextProvider
    {
        Task<Unit> Wait(AuctionsSyncType type, CancellationToken token);
    }
}
