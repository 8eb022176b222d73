/*
 * One sync context: its type plus a cancellable wait that completes with Monosyne's Unit.
 */
namespace BRITEVEX.Auctions.View.Sync
{
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;

    public interface IAuctionsSyncContext
    {
        AuctionsSyncType SyncType { get; }
        Task<Unit> Wait(CancellationToken token);
    }
}
