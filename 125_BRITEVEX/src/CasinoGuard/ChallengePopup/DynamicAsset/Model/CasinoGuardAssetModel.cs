/*
 * Holds what a challenge popup loads from dynamic assets: background image URL, background sound
 * URL and dialog lines, as CasinoGuardAssetModelProvider builds them.
 */
namespace BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Model
{
    public class CasinoGuardAssetModel
    {
        public readonly string BackgroundImageUrl;
        public readonly string BackgroundSoundUrl;
        public readonly string[] DialogLines;

        public CasinoGuardAssetModel(string backgroundImageUrl, string backgroundSoundUrl, string[] dialogLines)
        {
            BackgroundImageUrl = backgroundImageUrl;
            BackgroundSoundUrl = backgroundSoundUrl;
            DialogLines = dialogLines;
        }
    }
}
