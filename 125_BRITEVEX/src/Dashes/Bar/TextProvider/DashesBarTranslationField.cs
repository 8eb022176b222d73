/*
 * Translation keys passed to the getTranslation delegate in DashesBarRewardsTextProvider.GetTexts.
 */
namespace BRITEVEX.Dashes.Bar.TextProvider
{
    public class DashesBarTranslationField
    {
        public const string PuzzleCard = "puzzleCard";
        public const string GameMania = "machine_GameMania";
    }
}
