namespace BRITEVEX.PlayerProfile.Stash.Model.Dto.StarterKit
{
    /// <summary>A starter kit reward's data: the card pack it opens (0 for none) and its amount.</summary>
    public class StarterKitRewardSkuDataDto
    {
        public long packageId;
        public double amount;
    }
}
