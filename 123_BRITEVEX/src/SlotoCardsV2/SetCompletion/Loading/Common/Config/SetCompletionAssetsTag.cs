/*
 * Holds the asset tag string used for set completion assets.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common.Config
{
    public static class SetCompletionAssetsTag
    {
        public const string AssetsTag = "slotocardsv2_setcompletion";
    }
}
