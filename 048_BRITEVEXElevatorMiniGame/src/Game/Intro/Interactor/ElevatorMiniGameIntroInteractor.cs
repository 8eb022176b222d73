/*
 * Supplies the intro screen's data: the background image comes from the dynamic assets manager,
 * and the largest coin reward is read from stored game info and formatted with comma separators.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Intro.Interactor
{
    using Monosyne;
    using Monosyne.Ext;
    using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;

    internal class ElevatorMiniGameIntroInteractor : IElevatorMiniGameIntroInteractor
    {
        private readonly IElevatorMiniGameStorage _gameStorage;
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;

        public ElevatorMiniGameIntroInteractor(IElevatorMiniGameStorage gameStorage, IElevatorMiniGameDynamicAssetsManager assetsManager)
        {
            _gameStorage = gameStorage;
            _assetsManager = assetsManager;
        }

        public string GetBackgroundImage()
        {
            return _assetsManager.GetIntroImage();
        }

        public string GetCoinsRewardMax()
        {
            // Returns an empty string, rather than throwing, when the game info or its client info
            // is missing; the null-conditional covers a missing GameInfo.
            return _gameStorage.GameInfo?.ClientInfo == null ? string.Empty : _gameStorage.GameInfo.ClientInfo.MaxCoinsReward.ToCommaSeparatedString();
        }
    }
}
