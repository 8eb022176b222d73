/*
 * Describes one prize at a milestone: a bundle, a bonus, a milestone type and client display info,
 * plus a reward state that can change later. The state is held in a reactive property exposed
 * read-only, so observers see each SetRewardState call.
 */
using SF.Common;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.XHunt.Common.Model
{
    public class XHuntChaseMilestonePrizeConfig
    {
        private readonly ReactiveProperty<XHuntChaseMilestoneRewardState> _rewardState = new();

        public void SetRewardState(XHuntChaseMilestoneRewardState rewardState)
        {
            _rewardState.Set(rewardState);
        }

        public XHuntChaseMilestonePrizeConfig(BundleModel bundle, XHuntChaseMilestoneType type, UserBonus bonus, XHuntChaseMilestoneRewardState rewardState, XHuntChasePrizeClientInfoConfig clientInfo)
        {
            Bundle = bundle;
            Type = type;
            Bonus = bonus;
            ClientInfo = clientInfo;
            // The initial state goes through the same setter that later updates use.
            SetRewardState(rewardState);
        }

        public BundleModel Bundle { get; }
        /// <summary>
        /// Unlike the other data, Bonus has a public setter and can be replaced after construction.
        /// </summary>
        public UserBonus Bonus { get; set; }
        public XHuntChaseMilestoneType Type { get; }
        public IReadOnlyProperty<XHuntChaseMilestoneRewardState> RewardState => _rewardState;
        public XHuntChasePrizeClientInfoConfig ClientInfo { get; }
    }
}
