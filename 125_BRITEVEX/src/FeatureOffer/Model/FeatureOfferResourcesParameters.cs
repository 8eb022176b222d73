/*
 * Immutable pair of an assets tag and a scene resource index; Empty holds an empty tag and index
 * 0, and the index defaults to 0 when omitted.
 */
namespace BRITEVEX.FeatureOffer.Model
{
    public class FeatureOfferResourcesParameters
    {
        public static FeatureOfferResourcesParameters Empty = new FeatureOfferResourcesParameters(string.Empty, 0);

        public readonly string AssetsTag;
        public readonly int SceneResourceIndex;

        public FeatureOfferResourcesParameters(string assetsTag, int sceneResourceIndex = 0)
        {
            AssetsTag = assetsTag;
            SceneResourceIndex = sceneResourceIndex;
        }
    }
}
