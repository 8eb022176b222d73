// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model.ClanChestsCycleFinishModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model
{
    public partial class ClanChestsCycleFinishModel
    {
        public ClanChestsCycleFinishModel() { }
        public virtual dynamic AchievedChests { get; set; }
        public virtual dynamic BundleModel { get; set; }
        public ClanChestsCycleFinishModel(double? coinsAmount, long currentClanPoints, long eligibleClanPoints, string rewardId, string rewardType, long userPoints, dynamic previewModelsTask, global::BRITEVEX.Bundles.API.Model.BundleModel bundle) { }
        public virtual dynamic CoinsAmount { get; set; }
        public virtual dynamic CurrentClanPoints { get; set; }
        public virtual dynamic EligibleClanPoints { get; set; }
        public static global::BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model.ClanChestsCycleFinishModel Empty { get; set; }
        public virtual bool HasBundles { get; set; }
        public virtual string RewardId { get; set; }
        public virtual string RewardType { get; set; }
        public virtual dynamic UserPoints { get; set; }
    }
}
