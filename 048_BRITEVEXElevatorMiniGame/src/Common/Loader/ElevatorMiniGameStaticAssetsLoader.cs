/*
 * Checks and loads tagged static resource bundles for a hero through the remote assets handler.
 * Each hero has three tags from settings: intro, game and info. Each tag has a check that only
 * queries availability and a load that requests the bundle and waits. All loads share one dispose
 * token, and a load that returns after Dispose reports false.
 */
using System.Threading;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.ElevatorMiniGame.Common.Settings;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.ElevatorMiniGame.Common.Loader
{
    internal class ElevatorMiniGameStaticAssetsLoader : IElevatorMiniGameStaticAssetsLoader
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ElevatorMiniGameStaticAssetsLoader");

        private readonly IElevatorMiniGameSettings _gameSettings;
        private readonly IRemoteAssetsHandler _assetsHandler;

        private readonly CancellationTokenSource _disposeToken;

        public ElevatorMiniGameStaticAssetsLoader(
            IElevatorMiniGameSettings gameSettings,
            IRemoteAssetsHandler assetsHandler
        )
        {
            _gameSettings = gameSettings;
            _assetsHandler = assetsHandler;

            _disposeToken = new CancellationTokenSource();
        }

        public void Dispose()
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        /// <summary>
        /// Only queries availability; it never starts a download.
        /// </summary>
        public bool IntroAssetsLoaded(int heroId)
        {
            var assetsTag = _gameSettings.GetAssetsIntroTag(heroId);

            return _assetsHandler.IsAssetsAvailable(assetsTag);
        }

        /// <summary>
        /// Uses the hero's main game tag, the same one LoadGameStaticAssets requests.
        /// </summary>
        public bool GameAssetsLoaded(int heroId)
        {
            var assetsTag = _gameSettings.GetAssetsTag(heroId);

            return _assetsHandler.IsAssetsAvailable(assetsTag);
        }

        /// <summary>
        /// Uses the info tag, matching LoadInfoAssets.
        /// </summary>
        public bool InfoAssetsLoaded(int heroId)
        {
            var assetsTag = _gameSettings.GetAssetsInfoTag(heroId);

            return _assetsHandler.IsAssetsAvailable(assetsTag);
        }

        /// <summary>
        /// Returns the handler task without awaiting it here; the tag is resolved at call time.
        /// </summary>
        public Task<bool> LoadIntroStaticAssets(int heroId)
        {
            var assetsTag = _gameSettings.GetAssetsIntroTag(heroId);

            return LoadStaticAssets(assetsTag, _disposeToken.Token);
        }

        public Task<bool> LoadGameStaticAssets(int heroId)
        {
            var assetsTag = _gameSettings.GetAssetsTag(heroId);

            return LoadStaticAssets(assetsTag, _disposeToken.Token);
        }

        public Task<bool> LoadInfoAssets(int heroId)
        {
            var assetsTag = _gameSettings.GetAssetsInfoTag(heroId);

            return LoadStaticAssets(assetsTag, _disposeToken.Token);
        }

        /// <summary>
        /// The cancellation check overrides the handler's result, so a bundle reported as loaded
        /// after Dispose still yields false and nothing is logged.
        /// </summary>
        private async Task<bool> LoadStaticAssets(string assetsTag, CancellationToken stopToken)
        {
            var loaded = await _assetsHandler.RequestAndWait(assetsTag, stopToken);
            if (stopToken.IsCancellationRequested)
            {
                return false;
            }

            if (loaded)
            {
                Log.Info($"Static resources with tag '{assetsTag}' were loaded successfully.");
            }
            else
            {
                Log.Warn($"Static resources with tag '{assetsTag}' were not loaded.");
            }

            // A false result is only logged as a warning; nothing here retries it.
            return loaded;
        }
    }
}
