/*
 * Loads unlock-feature data from the server and answers unlock queries for the rest of the game.
 * InitUnlockFeaturesData fetches the DTOs, logs and swallows AppException failures, and stores a
 * repository built from the result. Until it runs, every query goes to the shared empty
 * repository. IsFeatureUnlock compares the user's level with the feature's unlock level, while the
 * popup controller uses GetUnlockFeatureToShow and UpdateUnlockFeatureState to show each feature
 * once.
 */
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.UnlockFeature.Api;
using Core;
using Core.Utils;
using SF.Common.Utils;
using SF.ServerCommunication;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.UnlockFeature.Model;
using BRITEVEX.UnlockFeature.Model.Dto;
using XLog;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.UnlockFeature
{
    public interface IUnlockFeaturesService : Contracts.Segments.IUnlockFeatureChecker
    {
        Task InitUnlockFeaturesData();

        void UpdateUnlockFeatureState(GameFeature feature, UnlockFeatureShownState state);
    }

    public class UnlockFeaturesService : IUnlockFeaturesService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("UnlockFeaturesService");

        private readonly IUnlockFeaturesApi _unlockFeaturesApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IUnlockFeaturesModelRepositoryBuilder _unlockFeaturesRepositoryBuilder;
        private readonly IUserInfoProvider _userInfo;

        private IUnlockFeaturesModelRepository _unlockFeaturesRepository;

        public UnlockFeaturesService(IUnlockFeaturesApi unlockFeaturesApi,
            IExecutionStrategies executionStrategies,
            IUnlockFeaturesModelRepositoryBuilder unlockFeaturesRepositoryBuilder,
            IUserInfoProvider userInfo)
        {
            _unlockFeaturesApi = unlockFeaturesApi;
            _executionStrategies = executionStrategies;
            _unlockFeaturesRepositoryBuilder = unlockFeaturesRepositoryBuilder;
            _userInfo = userInfo;
        }

        public async Task InitUnlockFeaturesData()
        {
            Log.Debug(LogCategory.Application | LogCategory.Feature | LogCategory.Api, "Get LevelUpFeatures data");
            // The exception handler logs the AppException and returns true; a null or empty result
            // then makes the builder return the empty repository.
            var unlockFeatures = await Exec.AsyncBlock<UnlockFeatureDto[]>(() => _unlockFeaturesApi.GetFeatures()).
                With((func) => _executionStrategies.IgnoreException<AppException, UnlockFeatureDto[]>(func, null, ex =>
                {
                    Log.Error(LogCategory.Api | LogCategory.Feature, "Can not get LevelUpFeatures data", ex);
                    return true;
                })).
                Build();

            // A repeat call replaces the repository, dropping earlier AlreadyShown marks and
            // recomputing states from the current level.
            _unlockFeaturesRepository = _unlockFeaturesRepositoryBuilder.Build(unlockFeatures);
        }

        /// <summary>
        /// Before initialization this falls back to Empty, so none of the queries below hit a null
        /// repository.
        /// </summary>
        private IUnlockFeaturesModelRepository UnlockFeaturesRepository
            => _unlockFeaturesRepository ?? UnlockFeaturesModelRepository.Empty;

        public bool IsFeatureUnlock(GameFeature id)
        {
            var level = _userInfo.UserLevel;
            var unlockLevel = GetUnlockLevel(id);

            // Example: at level 5, a feature unlocking at 7 is locked, one at 5 is unlocked, and a
            // feature without data returns -1 and counts as unlocked.
            return level >= unlockLevel; 
        }

        public long GetUnlockLevel(GameFeature id)
        {
            return UnlockFeaturesRepository.GetUnlockLevel(id);
        }

        public GameFeature GetUnlockFeatureToShow(int level)
        {
            return UnlockFeaturesRepository.GetUnlockFeatureToShow(level);
        }

        public void UpdateUnlockFeatureState(GameFeature feature, UnlockFeatureShownState state)
        {
            UnlockFeaturesRepository.UpdateUnlockFeatureState(feature, state);
        }
    }
}
