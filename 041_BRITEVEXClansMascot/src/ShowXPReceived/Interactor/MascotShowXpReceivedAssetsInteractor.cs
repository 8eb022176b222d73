/*
 * Requests the "clan_mascot_xp_received" remote asset bundle and waits for it under the given stop
 * token. A failure is logged as an error, and the success flag is passed back to the root
 * presenter, which shows no popup when it is false.
 */
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.ClansMascot.ShowXPReceived.Interactor
{
    using RemoteResourcesExtensions.Assets;

    public class MascotShowXpReceivedAssetsInteractor : IMascotShowXpReceivedAssetsInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;

        private static readonly Logger Log =
            LogManager.Default.GetLogger("MascotShowXpReceivedAssetsInteractor");

        public MascotShowXpReceivedAssetsInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadMascotXpReceivedAssets(CancellationToken stopToken)
        {
            var isLoaded = await _assetsHandler.RequestAndWait("clan_mascot_xp_received", stopToken);
            if (!isLoaded)
            {
                Log.Error("Assets for Mascot item received popup can not be loaded");
            }

            return isLoaded;
        }
    }
}
