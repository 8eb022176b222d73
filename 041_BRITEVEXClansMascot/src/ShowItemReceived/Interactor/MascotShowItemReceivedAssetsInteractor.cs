/*
 * Requests the remote asset group needed by the mascot item-received popup and waits for it,
 * passing the caller's stop token through. The handler's boolean result is returned unchanged, and
 * a false result is also logged as an error.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.ClansMascot.ShowItemReceived.Interactor
{
    public class MascotShowItemReceivedAssetsInteractor : IMascotShowItemReceivedAssetsInteractor
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(typeof(MascotShowItemReceivedAssetsInteractor).Name);
        private readonly IRemoteAssetsHandler _assetsHandler;

        public MascotShowItemReceivedAssetsInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadMascotItemReceivedAssets(CancellationToken stopToken)
        {
            // The asset key is fixed, and stopToken lets the caller cancel the wait.
            var operationResult = await _assetsHandler.RequestAndWait("clan_mascot_item_received", stopToken);
            if (!operationResult)
            {
                Log.Error("Assets for Mascot item received popup can not be loaded");
            }

            return operationResult;
        }
    }
}
