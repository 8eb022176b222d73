/*
 * Describes one challenge reward: the offered bundle, its progress position and milestone, and the
 * bundle granted on collection. State comes from two fields. A non-empty RewardId marks the reward
 * as earned, and a RewardedBundleModel other than BundleModel.Empty marks it as collected.
 * RewardCollected sets the granted bundle and raises Updated so listeners can refresh.
 */
using System;
using System.Linq;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SkuHandler.API.Model;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public class ChallengeRewardModel
    {
        public static readonly ChallengeRewardModel Empty = new ChallengeRewardModel(String.Empty, 0, String.Empty, 0, string.Empty, BundleModel.Empty, BundleModel.Empty);

        /// <summary>
        /// Starts with a no-op handler, so Updated can be raised without a null check.
        /// </summary>
        public event Action Updated = () => { };
        public string BundleId { get; }
        public int ProgressPosition { get; }
        public int MilestoneId { get; }
        public string RewardId { get; }
        public string CustomIconUrl { get; }
        public BundleModel BundleModel { get; }
        public BundleModel RewardedBundleModel { get; private set; }

        public ChallengeRewardModel(string bundleId, int progressPosition, string rewardId, int milestoneId, string customIconUrl, BundleModel bundleModel, BundleModel rewardedBundleModel)
        {
            BundleId = bundleId;
            ProgressPosition = progressPosition;
            RewardId = rewardId;
            MilestoneId = milestoneId;
            CustomIconUrl = customIconUrl;
            BundleModel = bundleModel;
            RewardedBundleModel = rewardedBundleModel;
        }

        public void RewardCollected(BundleModel rewardedBundleModel)
        {
            RewardedBundleModel = rewardedBundleModel;
            Updated();
        }

        /// <summary>
        /// Casts each unit to SkuModel to compare SkuId, and returns BundleSkuUnitModel.Empty when
        /// nothing matches.
        /// </summary>
        public BundleSkuUnitModel GetSkuUnit(string rewardSkuId) => BundleModel.FilteredSkuUnits
            .FirstOrDefault(sku => ((SkuModel)sku).SkuId == rewardSkuId) ?? BundleSkuUnitModel.Empty;

        /// <summary>
        /// Checks run in order: collected, then ready, then unearned. An unearned reward is
        /// InProgress while the position is below ProgressPosition and Missed after that. With
        /// ProgressPosition 10, position 7 gives InProgress and 10 gives Missed. An empty RewardId
        /// with a granted bundle falls through to Unknown.
        /// </summary>
        public ChallengeRewardState GetState(int clanChallengePosition)
        {
            if (IsCollected)
                return ChallengeRewardState.Collected;
            
            if (IsReadyToCollect)
                return ChallengeRewardState.ReadyToCollect;

            if (String.IsNullOrEmpty(RewardId) && RewardedBundleModel == BundleModel.Empty )
            {
                if (clanChallengePosition < ProgressPosition)
                    return ChallengeRewardState.InProgress;
                return ChallengeRewardState.Missed;
            }
            
            return ChallengeRewardState.Unknown;
        }

        public bool IsCollected => !String.IsNullOrEmpty(RewardId) && RewardedBundleModel != BundleModel.Empty;
        public bool IsReadyToCollect => !String.IsNullOrEmpty(RewardId) && RewardedBundleModel == BundleModel.Empty;

        public bool HasCustomIcon => !String.IsNullOrEmpty(CustomIconUrl);
        public SkuModel GetSkuModelForIcon()
        {
            // After collection it uses the granted bundle's units, otherwise the offered bundle's.
            // It returns null when that list is null or empty.
            var filteredSkuUnits = (RewardedBundleModel != BundleModel.Empty ? RewardedBundleModel : BundleModel).FilteredSkuUnits;
            return filteredSkuUnits?.FirstOrDefault();
        }
    }
}
