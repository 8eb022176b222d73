/*
 * Asset names for the challenge popup's dynamic assets.
 */
namespace BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset
{
    public static class CasinoGuardAssets
    {
        public const string BackgroundImageAssetName = "backgroundImageUrl";
        public const string BackgroundSoundAssetName = "backgroundSoundUrl";

        /// <summary>
        /// Unlike the two full names above, this value ends in an underscore.
        /// </summary>
        public const string DialogLinesAssetNameTemplate = "dialogLine_";
    }
}
