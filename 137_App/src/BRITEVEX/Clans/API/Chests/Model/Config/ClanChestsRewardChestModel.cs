// Stand-in written from the program's callers: BRITEVEX.Clans.API.Chests.Model.ClanChestsRewardChestModel is used here but not held by this program.

namespace BRITEVEX.Clans.API.Chests.Model.Config
{
    public partial class ClanChestsRewardChestModel
    {
        public virtual string AssetId { get; set; }
        public virtual dynamic BundleId { get; set; }
        public virtual double CoinsAmount { get; set; }
        public static global::BRITEVEX.Clans.API.Chests.Model.Config.ClanChestsRewardChestModel Empty { get; set; }
        public virtual bool HasBundles { get; set; }
    }
}
