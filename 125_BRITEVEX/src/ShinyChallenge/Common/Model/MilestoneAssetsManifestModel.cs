/*
 * Holds one list of asset key and URL pairs per milestone. The array is sized at construction and
 * its slots start null. Callers fill them through the exposed array, since only the array
 * reference is readonly.
 */
using System.Collections.Generic;

namespace BRITEVEX.ShinyChallenge.Common.Model
{
    internal class MilestoneAssetsManifestModel
    {
        public class AssetUrl
        {
            public AssetUrl(string assetKey, string url) {
                AssetKey = assetKey;
                Url = url;
            }

            public string AssetKey { get; }
            public string Url { get; }
        }

        private readonly List<AssetUrl>[] _milestoneAssets;
        public List<AssetUrl>[] MilestoneAssets => _milestoneAssets;

        public MilestoneAssetsManifestModel(int milestonesCount) {
            _milestoneAssets = new List<AssetUrl>[milestonesCount];
        }
    }
}
