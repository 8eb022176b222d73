/*
 * Holds the auctions sync while the game orientation is Unknown. It is driven by the orientation
 * provider's OrientationChanged event rather than by the event bus, so SubscribeToEvents adds no
 * subscriptions.
 */
using EventBus;
using SF.Common.Screen;

namespace BRITEVEX.Auctions.View.Sync
{
    public class AuctionsOrientationChangeSyncContext : AuctionsSyncContextBase
    {
        private readonly IGameOrientationProvider _gameOrientationProvider;

        public AuctionsOrientationChangeSyncContext(IEventBusSubscriber subscriber, IGameOrientationProvider gameOrientationProvider) : base(subscriber)
        {
            _gameOrientationProvider = gameOrientationProvider;
            _gameOrientationProvider.OrientationChanged += OnOrientationChanged;
        }

        public override AuctionsSyncType SyncType => AuctionsSyncType.OrientationChange;

        protected override void SubscribeToEvents()
        {
        }

        private void OnOrientationChanged(GameOrientation orientation)
        {
            // Unknown starts the hold; a known orientation ends it.
            if (orientation == GameOrientation.Unknown) StartSync();
            else EndSync();
        }

        public override void Dispose()
        {
            // The handler is detached before base disposal runs, so later orientation changes can
            // no longer call StartSync or EndSync on a disposed context.
            _gameOrientationProvider.OrientationChanged -= OnOrientationChanged;
            base.Dispose();
        }
    }
}
