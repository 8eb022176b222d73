// A finished clan chests cycle's reward (123's ClanChestsCycleFinishModelBuilder, from the chests server's reward): the
// coins (none for a lost cycle), the clan's points against the points it needed, the reward's id and type ("ELIGIBLE"
// when the clan won), the player's points, the chests reached and the bundle given. Empty stands for a reward that could
// not be built.
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public class ClanChestsCycleFinishModel
    {
        public static readonly ClanChestsCycleFinishModel Empty =
            new ClanChestsCycleFinishModel(null, 0, 0, string.Empty, string.Empty, 0, new ChestsPreviewModel[0], BundleModel.Empty);

        public ClanChestsCycleFinishModel(double? coinsAmount, long currentClanPoints, long eligibleClanPoints, string rewardId,
            string rewardType, long userPoints, ChestsPreviewModel[] achievedChests, BundleModel bundle)
        {
            CoinsAmount = coinsAmount;
            CurrentClanPoints = currentClanPoints;
            EligibleClanPoints = eligibleClanPoints;
            RewardId = rewardId;
            RewardType = rewardType;
            UserPoints = userPoints;
            AchievedChests = achievedChests;
            BundleModel = bundle;
        }

        public double? CoinsAmount { get; }

        public long CurrentClanPoints { get; }

        public long EligibleClanPoints { get; }

        public string RewardId { get; }

        public string RewardType { get; }

        public long UserPoints { get; }

        public ChestsPreviewModel[] AchievedChests { get; }

        public BundleModel BundleModel { get; }

        /// <summary>Whether the bundle gives anything the popup shows.</summary>
        public bool HasBundles => BundleModel != null && BundleModel.FilteredSkuUnits.Length > 0;
    }
}
