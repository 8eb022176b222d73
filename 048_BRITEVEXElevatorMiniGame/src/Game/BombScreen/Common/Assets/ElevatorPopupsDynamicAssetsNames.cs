/*
 * Asset names for the bomb-screen popups. The lose presenter passes LosingPopupPrefix with a slot
 * index to fetch each lose image.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.Common.Assets
{
    internal class ElevatorPopupsDynamicAssetsNames
    {
        public const string LosingPopupPrefix = "lose_image_";
        public const string OhNoPopupImageAssetName = "oh_no_image";
        public const string ShowMustGoOnTextAssetName = "show_must_go_on_text";
    }
}
