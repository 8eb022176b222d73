// One reward level of the clan chests (what ClanChestsModel.GetEligibleReward gives 123's chest panel and reward page):
// the clan's points from which the level is reached, and the chests its members reach by their own points.
namespace BRITEVEX.Clans.API.Chests.Model.Config
{
    public class ClanChestsRewardModel
    {
        public static readonly ClanChestsRewardModel Empty = new ClanChestsRewardModel();

        public long FromClanPoints { get; set; }

        /// <summary>The chests, by FromUserPoints, lowest first.</summary>
        public ClanChestsRewardChestModel[] Chests { get; set; } = new ClanChestsRewardChestModel[0];
    }
}
