/*
 * Adds the full reward list to the short challenge model and derives reward and milestone views by
 * comparing each reward's ProgressPosition and MilestoneId with the inherited Goal and Progress.
 * Milestone n covers the span from the position of milestone n-1 (or from 0 when n is below 2) up
 * to its own position. Lookups that find nothing log and return Empty, -1 or an empty array rather
 * than throwing.
 */
using System.Linq;
using Core.Utils;
using BRITEVEX.Bundles.API.Model;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public class ChallengeFullModel : ChallengeShortModel
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ChallengeFullModel");
        private static readonly ChallengeFullModel Empty = new ChallengeFullModel();

        private readonly ChallengeRewardModel[] _allRewards;

        public static ChallengeFullModel GetEmpty()
        {
            return Empty;
        }

        private ChallengeFullModel() : base()
        {
            _allRewards = Array<ChallengeRewardModel>.Empty;
        }

        public ChallengeFullModel(string challengeId, int position, ChallengeAssetsModel assets, long endTimestampMs, int goal
            , int progress, ChallengeRewardModel[] allRewards, ClanChallengesFeatureType featureType) :
            base(challengeId, position, assets, endTimestampMs, goal, progress, featureType)
        {
            _allRewards = allRewards;
        }

        /// <summary>
        /// Used for challenges known only by their start time. It has no rewards, so reward lookups
        /// on it return empty results or -1.
        /// </summary>
        public ChallengeFullModel(string challengeId, int position, long startTimestampMs, ClanChallengesFeatureType featureType) :
            base(challengeId, position, startTimestampMs, featureType)
        {
            _allRewards = Array<ChallengeRewardModel>.Empty;
        }

        /// <summary>
        /// Only rewards strictly below Goal count here. A reward exactly at Goal is the final one,
        /// and a reward above Goal is in neither set.
        /// </summary>
        public ChallengeRewardModel[] GetMidRewards() => _allRewards
            .Where(reward => reward.ProgressPosition < Goal)
            .ToArray();

        /// <summary>
        /// Takes the first reward positioned exactly at Goal, or the shared Empty reward when there
        /// is none.
        /// </summary>
        public ChallengeRewardModel GetFinalReward() => _allRewards.FirstOrDefault(reward => reward.ProgressPosition == Goal) ?? ChallengeRewardModel.Empty;

        public bool IsFinalProgressPosition(int progressPosition) => progressPosition == Goal;
        public ChallengeRewardModel[] GetReadyToCollectRewards() => _allRewards.Where(reward => reward.IsReadyToCollect).ToArray();
        /// <summary>
        /// Collected depends only on RewardId and RewardedBundleModel, so the Progress argument has
        /// no effect on this result.
        /// </summary>
        public bool IsFinalRewardCollected => GetFinalReward().GetState(Progress) == ChallengeRewardState.Collected;

        /// <summary>
        /// Returns how far Progress has moved into this milestone's span, limited to 0..span
        /// length. Example: milestone 1 at position 10, milestone 2 at 25, Progress 18. Id 2 covers
        /// 10..25 and gives 8. Id 1 is already passed and gives its full span of 10. With Progress
        /// 5, id 2 gives 0.
        /// </summary>
        public int GetMilestoneProgress(int milestoneId)
        {
            // -1 means the id has no reward, so callers must tell it apart from a real 0.
            if (_allRewards.Where(reward => reward.MilestoneId == milestoneId).ToArray().Length == 0)
            {
                Log.Error($"{nameof(GetMilestoneProgress)}. Reward isn't exist for milestoneId = '{milestoneId}.'");
                return -1;
            }

            // A missing reward for id-1 makes GetProgressPosition return 0, and the span then
            // starts at zero.
            var currentMilestoneRewardProgressPosition = milestoneId >= 2 ? GetProgressPosition(milestoneId - 1) : 0;
            var nextMilestoneRewardProgressPosition = GetProgressPosition(milestoneId);

            if (Progress <= currentMilestoneRewardProgressPosition)
                return 0;

            if (currentMilestoneRewardProgressPosition < Progress && Progress <= nextMilestoneRewardProgressPosition)
                return Progress - currentMilestoneRewardProgressPosition;

            return Progress > nextMilestoneRewardProgressPosition 
                ? nextMilestoneRewardProgressPosition - currentMilestoneRewardProgressPosition 
                : 0;
        }

        private int GetProgressPosition(int milestoneId)
        {
            var milestoneReward = _allRewards.FirstOrDefault(reward => reward.MilestoneId == milestoneId);
            if (milestoneReward == null)
            {
                Log.Warn($"{nameof(GetProgressPosition)}. Reward isn't found for milestoneId = '{milestoneId}.'");
                return 0;
            }

            return milestoneReward.ProgressPosition;
        }

        /// <summary>
        /// Span length is this milestone's position minus the previous one's (or minus 0 for ids
        /// below 2). For example, positions 10 and 25 give 15 for id 2. An unknown id gives -1.
        /// </summary>
        public int GetMilestoneGoal(int milestoneId)
        {
            if (_allRewards.Where(reward => reward.MilestoneId == milestoneId).ToArray().Length == 0)
            {
                Log.Error($"{nameof(GetMilestoneGoal)}. Reward isn't exist for milestoneId='{milestoneId}'.");
                return -1;
            }
            
            var currentMilestoneRewardProgressPosition = milestoneId >= 2 ? GetProgressPosition(milestoneId - 1) : 0;
            var nextMilestoneRewardProgressPosition = GetProgressPosition(milestoneId);
            
            return nextMilestoneRewardProgressPosition - currentMilestoneRewardProgressPosition;
        }

        /// <summary>
        /// Walks the rewards in ascending ProgressPosition and returns the MilestoneId of the first
        /// one strictly beyond Progress. With positions 10 and 25 and Progress 10, the result is
        /// the milestone at 25. It returns -1 once Progress reaches the last position.
        /// </summary>
        public int GetProgressMilestone()
        {
            var result = -1;

            foreach (var milestone in _allRewards.OrderBy(reward => reward.ProgressPosition))
            {
                if (milestone.ProgressPosition > Progress)
                {
                    result = milestone.MilestoneId;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Joins the FilteredSkuUnits of every reward that has this milestone id, in reward order,
        /// keeping duplicates. An unknown id logs and returns an empty array.
        /// </summary>
        public BundleSkuUnitModel[] GetMilestoneFilteredSkuUnits(int milestoneId)
        {
            var skuUnitModels = new System.Collections.Generic.List<BundleSkuUnitModel>();
            var milestoneRewards = _allRewards.Where(reward => reward.MilestoneId == milestoneId).ToArray();
            
            if (milestoneRewards.Length == 0)
            {
                Log.Error($"GetMilestoneRewards. Reward isn't exist for milestoneId='{milestoneId}'.");
                return skuUnitModels.ToArray();
            }

            foreach (var rewardItem in milestoneRewards)
            {
                skuUnitModels.AddRange(rewardItem.BundleModel.FilteredSkuUnits);
            }
            
            return skuUnitModels.ToArray();
        }

        public ChallengeRewardModel GetRewardById(string rewardId)
        {
            return  _allRewards.FirstOrDefault(reward => reward.RewardId == rewardId) ?? ChallengeRewardModel.Empty;
        }
    }
}
