/*
 * Provides the dynamic asset key used while loading the arena. It takes the config id of the
 * current challenge held in challenge storage and asks the config provider for the milestone icons
 * asset key that belongs to that config.
 */
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Storage;

namespace BRITEVEX.LevelRushRally.Arena.Loading.Interactor
{
    public class LevelRushRallyArenaLoadingInteractor : ILevelRushRallyArenaLoadingInteractor
    {
        private readonly ILevelRushRallyChallengeStorage _challengeStorage;
        private readonly ILevelRushRallyConfigProvider _configProvider;

        public LevelRushRallyArenaLoadingInteractor(ILevelRushRallyChallengeStorage challengeStorage,
            ILevelRushRallyConfigProvider configProvider)
        {
            _challengeStorage = challengeStorage;
            _configProvider = configProvider;
        }
        
        public string GetDynamicAssetKey()
        {
            return _configProvider.GetMilestoneIconsAssetKey(_challengeStorage.CurrentChallenge.Value.ChallengeConfigId);
        }
    }
}
