/*
 * Holds asset key names; the three choice templates carry a {0} placeholder, so formatting them
 * with 2 gives choice2_thumbnailUrl.
 */
namespace BRITEVEX.ChoosePromo
{
    public static class ChoosePromoAssetsConst
    {
        public const string ThumbnailUrlTemplate = "choice{0}_thumbnailUrl";
        public const string DescriptionUrlTemplate = "choice{0}_descriptionUrl";
        public const string SubmittedUrlTemplate = "choice{0}_submittedUrl";
        public const string BackgroundUrl = "background";
    }
}
