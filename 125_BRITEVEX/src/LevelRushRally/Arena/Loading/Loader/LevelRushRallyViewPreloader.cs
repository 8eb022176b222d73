/*
 * Preloads the arena intro and challenge views by resolving both through their view providers,
 * then reports whether both were obtained.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Loader
{
    public class LevelRushRallyViewPreloader : ILoader
    {
        private readonly ILevelRushRallyArenaIntroViewProvider _introViewProvider;
        private readonly ILevelRushRallyArenaChallengeViewProvider _challengeViewProvider;
        
        public LevelRushRallyViewPreloader(
            ILevelRushRallyArenaIntroViewProvider introViewProvider,
            ILevelRushRallyArenaChallengeViewProvider challengeViewProvider
            )
        {
            _introViewProvider = introViewProvider;
            _challengeViewProvider = challengeViewProvider;
        }
        
        public bool CanLoad(ILoaderParameters parameters)
        {
            // Accepts only its own parameter type, and those parameters carry no data.
            return parameters is LevelRushRallyViewPreloaderParameters;
        }

        public async Task<bool> Load(ILoaderParameters parameters, CancellationToken token)
        {
            // Both resolutions start before anything is awaited, so they run at the same time.
            var introViewTask = _introViewProvider.ResolveViewAsync(null, token);
            var challengeViewTask = _challengeViewProvider.ResolveViewAsync(null, token);
            await Task.WhenAll(introViewTask, challengeViewTask);

            // True only if both views resolved to non-null. A failure in either task is rethrown
            // by the await above instead.
            return introViewTask.Result != null && challengeViewTask.Result != null;
        }
    }
}
