/*
 * Builds the tags and keys used to look up feature info assets, either a fixed default tag or one
 * formed from a feature info id.
 */
namespace BRITEVEX.FeatureInfo.FeatureInfoLoading.Interactor
{
    public class FeatureInfoAssetKeyProvider : IFeatureInfoAssetKeyProvider
    {
        private const string FeatureInfoDefaultAssetTag = "feature_info";
        private const string FeatureInfoKeyFormat = "feature_info_{0}";
        public string GetAssetTag()
        {
            return FeatureInfoDefaultAssetTag;
        }

        public string GetAssetKey(string featureInfoId)
        {
            return string.Format(FeatureInfoKeyFormat, featureInfoId);
        }

        /// <summary>
        /// Gives the same string as GetAssetKey. For id "abc" both return "feature_info_abc", and a
        /// null id yields "feature_info_".
        /// </summary>
        public string GetAssetTag(string featureInfoId)
        {
            return string.Format(FeatureInfoKeyFormat, featureInfoId);
        }
    }
}
