/*
 * Holds the asset key used to look up the tutorial info image.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Model
{
    internal class ElevatorMiniGameTutorialAssetName
    {
        public static string TutorialInfo = "tutorial_info";
    }
}
