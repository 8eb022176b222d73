/*
 * Requests the machine widget's remote asset resource by a fixed name and waits for it through the
 * assets handler. It reports true only when the handler succeeds and the token is not cancelled.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.Loading.Interactor
{
    public class ClansTournamentsMachineWidgetAssetsLoadingInteractor : IClansTournamentsMachineWidgetAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;

        public ClansTournamentsMachineWidgetAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public async Task<bool> LoadClansTournamentsMachineWidgetAssets(CancellationToken stopToken)
        {
            const string resourceName = "clans_tournaments_machine_widget";
            var result =
                await _assetsHandler.RequestAndWait(resourceName, stopToken);

            // Cancellation overrides success: a load that completes after cancellation is still
            // reported as false.
            if (!result || stopToken.IsCancellationRequested)
            {
                return false;
            }

            return true;
        }
    }
}
