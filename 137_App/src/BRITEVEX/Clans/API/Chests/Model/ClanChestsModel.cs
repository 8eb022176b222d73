// The clan chests' cycle of one clan (BRITEVEX.Clans.API.Chests.Model.ClanChestsModel, which 123's ClanChestsModelBuilder
// builds from GET cycle/{clanId}): the clan's points and its members', the reward levels, and what the player reaches:
// the highest level the clan's points reach (else the first, to be reached), and in it the player's current chest (the
// highest the player's points reach), the next and the final one.
using System.Linq;
using BRITEVEX.Clans.API.Chests.Model.Config;
using BRITEVEX.Clans.API.Chests.Model.State;

namespace BRITEVEX.Clans.API.Chests.Model
{
    public class ClanChestsModel
    {
        public static ClanChestsModel Empty { get; } = new ClanChestsModel();

        public string ClanId { get; set; }

        /// <summary>When the cycle ends (ms since the epoch, UTC).</summary>
        public long CycleEndTimestampUtc { get; set; }

        public string GeneralAssetId { get; set; }

        public long TotalPoints { get; set; }

        /// <summary>The reward levels, lowest first.</summary>
        public ClanChestsRewardModel[] Rewards { get; set; } = new ClanChestsRewardModel[0];

        public ClanChestsUserStateModel[] Users { get; set; } = new ClanChestsUserStateModel[0];

        /// <summary>The player's own id (the member whose chests are shown).</summary>
        public string OwnUserId { get; set; }

        public ClanChestsRewardModel GetEligibleReward =>
            Rewards.LastOrDefault(reward => reward.FromClanPoints <= TotalPoints) ?? Rewards.FirstOrDefault() ?? ClanChestsRewardModel.Empty;

        public bool IsClanEligible => Rewards.Length > 0 && TotalPoints >= GetEligibleReward.FromClanPoints;

        public ClanChestsUserStateModel GetOwnUser =>
            Users.FirstOrDefault(user => user.UserId == OwnUserId) ?? ClanChestsUserStateModel.Empty;

        public ClanChestsRewardChestModel GetUserCurrentChest =>
            GetEligibleReward.Chests.LastOrDefault(chest => chest.FromUserPoints <= GetOwnUser.Points) ?? ClanChestsRewardChestModel.Empty;

        public ClanChestsRewardChestModel GetUserNextChest =>
            GetEligibleReward.Chests.FirstOrDefault(chest => chest.FromUserPoints > GetOwnUser.Points) ?? ClanChestsRewardChestModel.Empty;

        public ClanChestsRewardChestModel GetUserFinalChest =>
            GetEligibleReward.Chests.LastOrDefault() ?? ClanChestsRewardChestModel.Empty;
    }
}
