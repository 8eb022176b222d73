namespace BRITEVEX.PlayerProfile.Stash.Model
{
    /// <summary>A starter kit reward's data: the card pack it opens (0 for none) and its amount.</summary>
    public class StashItemRewardSkuDataModel
    {
        public StashItemRewardSkuDataModel(long packageId, double amount)
        {
            PackageId = packageId;
            Amount = amount;
        }

        public long PackageId { get; }

        public double Amount { get; }
    }
}
