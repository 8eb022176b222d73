/*
 * Loads the remote asset bundle keyed "profile" through the remote assets handler. It passes along
 * the view context, the overlay factory and the caller's stop token, and returns the handler's
 * boolean result as a task.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Profile.Common;

namespace BRITEVEX.Profile.Bootstrap
{
    public class ProfileAssetsLoader : IProfileAssetsLoader
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IOverlayFactory _overlayFactory;

        public ProfileAssetsLoader(IRemoteAssetsHandler assetsManager, IOverlayFactory overlayFactory)
        {
            _assetsHandler = assetsManager;
            _overlayFactory = overlayFactory;
        }

        public Task<bool> LoadAssets(IViewContext viewContext, CancellationToken stopToken)
        {
            return _assetsHandler.RequestAndWait("profile", stopToken, viewContext, _overlayFactory);
        }
    }
}
