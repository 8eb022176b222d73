/*
 * Downloads the my_daily_treat remote assets, showing an overlay and using the handler's default
 * download timeout. It reports whether the assets loaded and logs an error when they did not.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.UI;
using SF.Common.Logging;
using XLog;


namespace BRITEVEX.MyDailyTreat.Command
{
    public class MyDailyTreatPrepareAssetsCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MyDailyTreatPrepareAssetsCommand");

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IOverlayFactory _overlayFactory;

        public MyDailyTreatPrepareAssetsCommand(IRemoteAssetsHandler assetsHandler, IOverlayFactory overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _overlayFactory = overlayFactory;
        }
        
        
        public async Task<bool> Execute(IViewContext viewContext, CancellationToken stopToken)
        {
            var assetLoaded = await _assetsHandler.RequestAndWait("my_daily_treat", stopToken, viewContext, _overlayFactory, _assetsHandler.DefaultDownloadTimeout);
            
            // A cancellation during the wait throws here even if the assets loaded, so a caller
            // gets no result for a cancelled request.
            stopToken.ThrowIfCancellationRequested();
            
            if (!assetLoaded)
            {
                Log.Error($"MyDailyTreat assets loading failed!");
            }

            return assetLoaded;
        }
    }
}
