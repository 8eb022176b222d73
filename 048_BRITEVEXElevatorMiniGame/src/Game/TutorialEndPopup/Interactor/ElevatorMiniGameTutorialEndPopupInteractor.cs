/*
 * Supplies the tutorial end popup with the path of its info image by asking the dynamic assets
 * manager for the popup asset under the tutorial-info key.
 */
using BRITEVEX.ElevatorMiniGame.Game.Common.DynamicAssets;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Interactor
{
    internal class ElevatorMiniGameTutorialEndPopupInteractor : IElevatorMiniGameTutorialEndPopupInteractor
    {
        private readonly IElevatorMiniGameDynamicAssetsManager _assetsManager;

        public ElevatorMiniGameTutorialEndPopupInteractor(IElevatorMiniGameDynamicAssetsManager assetsManager)
        {
            _assetsManager = assetsManager;
        }

        /// <summary>
        /// The presenter uses the returned string as the image URL.
        /// </summary>
        public string GetTutorialInfoImage()
        {
            return _assetsManager.GetPopupAsset(ElevatorMiniGameTutorialAssetName.TutorialInfo);
        }
    }
}
