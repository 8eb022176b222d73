/*
 * Builds the two keys the feature-info screen needs from the stored game info. One is an info tag
 * taken from the game settings via the hero id, and the other is a dynamic assets key from the
 * asset settings via the client asset key.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.FeatureInfo.Interactor
{
    using BRITEVEX.ElevatorMiniGame.Common.Settings;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;

    internal class ElevatorMiniGameInfoInteractor : IElevatorMiniGameInfoInteractor
    {
        private readonly IElevatorMiniGameSettings _gameSettings;
        private readonly IElevatorMiniGameDynamicAssetsSettings _assetsSettings;
        private readonly IElevatorMiniGameStorage _gameStorage;

        public ElevatorMiniGameInfoInteractor(
            IElevatorMiniGameSettings gameSettings, IElevatorMiniGameDynamicAssetsSettings assetsSettings,
            IElevatorMiniGameStorage gameStorage
        )
        {
            _gameSettings = gameSettings;
            _assetsSettings = assetsSettings;
            _gameStorage = gameStorage;
        }

        /// <summary>
        /// The storage's GameInfo must already be set. A null value throws here.
        /// </summary>
        public string GetAssetsInfoTag()
        {
            var heroId = _gameStorage.GameInfo.HeroId;
            var result = _gameSettings.GetAssetsInfoTag(heroId);

            return result;
        }

        /// <summary>
        /// GameInfo and its ClientInfo must both be non-null. The client asset key is passed
        /// unchanged to the settings, which build the feature-info key.
        /// </summary>
        public string GetDynamicAssetsKeyFeatureInfo()
        {
            var heroAssetKey = _gameStorage.GameInfo.ClientInfo.AssetKey;
            var result = _assetsSettings.GetDynamicAssetsKeyFeatureInfo(heroAssetKey);

            return result;
        }
    }
}
