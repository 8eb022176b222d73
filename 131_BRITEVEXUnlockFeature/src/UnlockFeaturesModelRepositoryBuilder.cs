/*
 * Turns the server's feature DTO array into a repository keyed by GameFeature. The player's level
 * is read once, and each known feature's starting state is derived from it. Features whose unlock
 * level is above the current level start ReadyToShow and the rest start AlreadyShown, so only
 * levels still ahead can trigger a popup. Null or empty input logs a warning and yields the shared
 * empty repository.
 */
using SF.Common.Logging;
using BRITEVEX.Contracts.UserInfo;
using System.Collections.Generic;
using BRITEVEX.Segmentation.API;
using BRITEVEX.UnlockFeature.Model;
using BRITEVEX.UnlockFeature.Model.Dto;
using XLog;
using Monosyne.Ext;

namespace BRITEVEX.UnlockFeature
{
    public interface IUnlockFeaturesModelRepositoryBuilder
    {
        IUnlockFeaturesModelRepository Build(UnlockFeatureDto[] feature);
    }

    public class UnlockFeaturesModelRepositoryBuilder : IUnlockFeaturesModelRepositoryBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("UnlockFeaturesModelRepositoryBuilder");

        private readonly IUserInfoProvider _userInfo;

        public UnlockFeaturesModelRepositoryBuilder(IUserInfoProvider userInfo)
        {
            _userInfo = userInfo;
        }

        public IUnlockFeaturesModelRepository Build(UnlockFeatureDto[] feature)
        {
            var featureList = new Dictionary<GameFeature, UnlockFeatureModel>();
            if (feature.IsNullOrEmpty())
            {
                Log.Warn(LogCategory.Api, "LevelUpFeature response is empty or null");
                return UnlockFeaturesModelRepository.Empty;
            }

            var currentLevel = _userInfo.UserLevel;
            foreach (var f in feature)
            {
                // Ids absent from the GameFeature enum are logged and skipped instead of being
                // cast.
                var featureDefined = System.Enum.IsDefined(typeof(GameFeature), f.featureId);

                if (featureDefined)
                {
                    // Dictionary.Add throws ArgumentException if the response lists the same
                    // feature id twice.
                    featureList.Add((GameFeature)f.featureId, new UnlockFeatureModel(f.unlockLevelId, GetState(f.unlockLevelId, currentLevel)));
                }
                else
                {
                    Log.Warn(LogCategory.Api, $"Game feature id = {f.featureId} is not defined in GameFeature.cs");
                }
            }

            return new UnlockFeaturesModelRepository(featureList);
        }

        private UnlockFeatureShownState GetState(long unlockLevel, int currentlevel)
        {
            // Example: at level 10, an unlock level of 12 gives ReadyToShow, while 10 or 8 gives
            // AlreadyShown.
            return currentlevel < unlockLevel ? UnlockFeatureShownState.ReadyToShow : UnlockFeatureShownState.AlreadyShown;
        }
    }
}
