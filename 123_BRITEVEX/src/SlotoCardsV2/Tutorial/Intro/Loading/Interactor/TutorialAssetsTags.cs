/*
 * Holds the constant tag string that marks tutorial assets.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    internal static class TutorialAssetsTags
    {
        public const string TutorialTag = "slotocardsv2_tutorial";
    }
}
