/*
 * Groups the ad models loaded for the user with the user's personalized-ads and privacy-policy
 * flags, and finds a model by placement.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.Model;

namespace BRITEVEX.RewardedVideos.Model
{
    public class AdsGroupModel
    {
        public readonly List<AdModel> AdModels;
        public bool IsPersonalizedAdsShown { get; }
        public bool IsPersonalizedAdsEnabled { get; }
        public bool PrivacyPolicyAccepted { get; }
        /// <summary>
        /// One shared instance whose flags stay false and whose list starts empty; AdModelsStorage
        /// uses it before the first load.
        /// </summary>
        public static readonly AdsGroupModel Empty = new AdsGroupModel();

        public AdsGroupModel()
        {
            AdModels = new List<AdModel>();
        }

        public AdsGroupModel(List<AdModel> adModels, bool isPersonalizedAdsShown, bool isPersonalizedAdsEnabled, bool isPrivacyPolicyAccepted)
        {
            AdModels = adModels;
            IsPersonalizedAdsShown = isPersonalizedAdsShown;
            IsPersonalizedAdsEnabled = isPersonalizedAdsEnabled;
            PrivacyPolicyAccepted = isPrivacyPolicyAccepted;
        }

        public AdModel GetModelByPlacement(AdPlacement placement)
        {
            // The first model with a matching placement wins; when none matches, AdModel.Empty is
            // returned instead of null.
            return AdModels.FirstOrDefault(model => model.Placement == placement) ?? AdModel.Empty;
        }
    }
}
