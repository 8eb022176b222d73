// Stand-in for the framework's remote assets handler contract (BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler):
// a feature's remote assets, by tag: requested (the download starts), then waited for (true once they are ready).
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public interface IRemoteAssetsHandler
    {
        void RequestResources(string tag);

        /// <summary>The time (seconds) a download is waited for when the caller names none.</summary>
        int DefaultDownloadTimeout { get; }

        /// <summary>Whether the tag's assets are ready now.</summary>
        bool IsAssetsAvailable(string tag);

        /// <summary>True once the tag's assets are ready (after they were requested).</summary>
        Task<bool> Wait(string tag);

        /// <summary>Waits for the tag's assets (requested elsewhere); false when the token ends the wait first.</summary>
        Task<bool> WaitWithCancellation(string tag, CancellationToken cancellationToken);

        /// <summary>As WaitWithCancellation, also false when the assets are not ready within the timeout (seconds).</summary>
        Task<bool> WaitWithCancellationWithTimeout(string tag, CancellationToken cancellationToken, int timeoutSeconds);

        /// <summary>As WaitWithCancellation, showing the factory's overlay in the view context while it waits.</summary>
        Task<bool> WaitWithOverlay(string tag, CancellationToken cancellationToken, SF.Common.UI.IViewContext viewContext,
            SF.Common.View.IOverlayFactory overlayFactory);

        /// <summary>Requests the tag's assets and waits for them; false when the token ends the wait first.</summary>
        Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>As RequestAndWait, also false when the assets are not ready within the timeout (seconds).</summary>
        Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken, int timeoutSeconds);

        /// <summary>As RequestAndWait, showing the factory's overlay in the view context while it waits.</summary>
        Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken, SF.Common.UI.IViewContext viewContext,
            SF.Common.View.IOverlayFactory overlayFactory);

        /// <summary>As RequestAndWait with the overlay, also false when the assets are not ready within the timeout (seconds).</summary>
        Task<bool> RequestAndWait(string tag, CancellationToken cancellationToken, SF.Common.UI.IViewContext viewContext,
            SF.Common.View.IOverlayFactory overlayFactory, int timeoutSeconds);
    }
}
