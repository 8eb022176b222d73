// A chest of the clan chests' reward ladder (BRITEVEX.Clans.API.Chests.Model.Config.ClanChestsRewardChestModel, read by
// 123's chest lobby panel and reward page): reached from FromUserPoints on, its art, its coins and the bundle it gives.
namespace BRITEVEX.Clans.API.Chests.Model.Config
{
    public class ClanChestsRewardChestModel
    {
        /// <summary>No chest (none reached, or past the ladder's end).</summary>
        public static readonly ClanChestsRewardChestModel Empty = new ClanChestsRewardChestModel();

        public string AssetId { get; set; }

        public string BundleId { get; set; }

        public double CoinsAmount { get; set; }

        /// <summary>The player's points from which the chest is reached.</summary>
        public long FromUserPoints { get; set; }

        public bool HasBundles => !string.IsNullOrEmpty(BundleId);
    }
}
