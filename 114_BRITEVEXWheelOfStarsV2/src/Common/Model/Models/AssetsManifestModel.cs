/*
 * Holds a tutorial video URL and three lists pairing an asset key with a reward URL, one list each
 * for the outer wheel, the inner wheel and the winning screen.
 */
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    public class AssetsManifestModel
    {
        public string TutorialVideoUrl { get; set; }
        /// <summary>
        /// Each list starts empty rather than null, so callers can add or iterate without a null
        /// check.
        /// </summary>
        public List<RewardAssetManifestModel> OuterWheelRewardAssetManifestModels { get; set; }=new List<RewardAssetManifestModel>();
        public List<RewardAssetManifestModel> InnerWheelRewardAssetManifestModels { get; set; }=new List<RewardAssetManifestModel>();
        public List<RewardAssetManifestModel> WinningScreenAssetManifestModel { get; set; }=new List<RewardAssetManifestModel>();

        public class RewardAssetManifestModel
        {
            public string AssetKey { get; set; }
            public string RewardUrl { get; set; }
        }
    }
}
