/*
 * Loads challenge data for the arena by asking the challenge provider for the current challenge,
 * then reports whether that worked.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Arena.Loading.Loader.Parameters;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader;
using BRITEVEX.Viper.Extensions.LoadingFlow.Loader.Parameters;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Loader
{
    public class LevelRushRallyDataLoader : ILoader
    {
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;
        
        public LevelRushRallyDataLoader(ILevelRashRallyChallengeProvider challengeProvider)
        {
            _challengeProvider = challengeProvider;
        }
        
        public bool CanLoad(ILoaderParameters parameters)
        {
            return parameters is LevelRushRallyDataLoaderParameters;
        }

        public async Task<bool> Load(ILoaderParameters parameters, CancellationToken token)
        {
            var challengeState = await _challengeProvider.GetCurrentChallenge(false);

            // Succeeds only when a challenge came back and no cancellation was requested. A null
            // challenge or a cancelled token both give false.
            return challengeState != null && !token.IsCancellationRequested;
        }
    }
}
