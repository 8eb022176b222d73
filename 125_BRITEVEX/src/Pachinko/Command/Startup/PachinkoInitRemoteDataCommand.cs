/*
 * Fetches a board's start configuration from the server and waits for the "PachinkoGame" remote
 * resource group, and stores the model in the data storage only when both succeed. Each failure is
 * reported to the event stream with its own reason and makes Execute return false, leaving the
 * storage's game model as it was.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Pachinko.Analytics;
using BRITEVEX.Pachinko.DataStorage;
using BRITEVEX.Pachinko.Service;
using BRITEVEX.Pachinko.Service.Model;
using static BRITEVEX.RemoteResourcesExtensions.Assets.RemoteAssetsHandlerExtensions;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Pachinko.Command.Startup
{
    public class PachinkoInitRemoteDataCommand
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PachinkoInitRemoteDataCommand");
        
        private readonly PachinkoService _pachinkoService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly PachinkoEventStreamService _eventStreamService;

        public PachinkoInitRemoteDataCommand(PachinkoService pachinkoService, IRemoteAssetsHandler assetsHandler, PachinkoEventStreamService eventStreamService)
        {
            _pachinkoService = pachinkoService;
            _assetsHandler = assetsHandler;
            _eventStreamService = eventStreamService;
        }

        public async Task<bool> Execute(CancellationToken token, PachinkoDataStorage dataStorage)
        {
            // This call is not awaited, so the resource download is requested before the start
            // config call is made.
            _assetsHandler.RequestResources("PachinkoGame");

            var gameModel = await _pachinkoService.GetStartConfig(dataStorage.BoardId);
            // An empty model is the failure signal from the service; no game id exists yet, so an
            // empty string is tracked in its place.
            if (gameModel == PachinkoGameModel.Empty)
            {
                _eventStreamService.TrackGameStartFail(GameStartFailReason.StartGameRequestFailed, string.Empty);
                Log.Info("Start model was not received from server.");
                return false;
            }

            // This waits for the group requested above, bounded by both the token and the
            // handler's default download timeout; either one ending the wait counts as an asset
            // failure.
            if (!await _assetsHandler.WaitWithCancellationWithTimeout("PachinkoGame", token, _assetsHandler.DefaultDownloadTimeout))
            {
                _eventStreamService.TrackGameStartFail(GameStartFailReason.AssetsFailedToLoad, gameModel.GameId);
                Log.Info("Remote resources weren't loaded.");
                return false;
            }

            // The reward resource group is requested only after the main group has arrived, and
            // its loading is not waited for here.
            _assetsHandler.RequestResources("PachinkoGameReward");
            dataStorage.SetGameModel(gameModel);
            return true;
        }
    }
}
