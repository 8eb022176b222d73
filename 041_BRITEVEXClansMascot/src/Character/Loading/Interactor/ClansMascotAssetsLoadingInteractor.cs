/*
 * Requests remote assets under a tag chosen by the caller, waits for the outcome, logs it and
 * returns the handler's success flag unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal class ClansMascotAssetsLoadingInteractor : IClansMascotAssetsLoadingInteractor
    {
        private readonly IRemoteAssetsHandler _assetsHandler;


        public ClansMascotAssetsLoadingInteractor(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }


        public async Task<bool> LoadAssets(string resourceTag, CancellationToken stopToken)
        {
            var isLoaded = await _assetsHandler.RequestAndWait(resourceTag, stopToken);
            if (isLoaded) {
                Log.Info($"Resources with tag = '{resourceTag}' is loaded successfully.");
                return true;
            }

            // Unlike the fixed-tag interactors, the token is not rechecked after the wait: the
            // result comes from the handler alone, and the token state is only written to the log.
            Log.Warn($"Resources with tag = '{resourceTag}' is not loaded. StopToken.IsCancellationRequested = '{stopToken.IsCancellationRequested}'.");
            return false;
        }

        #region Constants

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotAssetsLoadingInteractor));

        #endregion
    }
}
