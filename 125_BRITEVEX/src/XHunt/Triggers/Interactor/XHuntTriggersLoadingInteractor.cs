/*
 * Requests the remote resource group named "xhunt_triggers", waits on it with the caller's token
 * and returns the handler's bool result unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.XHunt.Triggers.Interactor
{
    public class XHuntTriggersLoadingInteractor : IXHuntTriggersLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;

        public XHuntTriggersLoadingInteractor(IRemoteAssetsHandler remoteAssetsHandler)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        public async Task<bool> Load(CancellationToken token)
        {
            return await _remoteAssetsHandler.RequestAndWait("xhunt_triggers", token);
        }
    }
}
