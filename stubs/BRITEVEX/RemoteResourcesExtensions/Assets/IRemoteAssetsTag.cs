// Stand-in for the framework's remote assets of one tag (BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsTag): a subscriber
// is called once the tag's assets are ready, unless its token is cancelled or it unsubscribed first.
using System;
using System.Threading;

namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public interface IRemoteAssetsTag
    {
        void SubscribeWithCancellation(Action onReady, CancellationToken cancellationToken);

        void Unsubscribe(Action onReady);
    }
}
