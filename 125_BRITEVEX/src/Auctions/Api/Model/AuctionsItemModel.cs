/*
 * Auction item with id, asset id and rarity; the extra multiplier is private and exposed only as a
 * percentage.
 */
namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsItemModel
    {
        public static readonly AuctionsItemModel Empty = new AuctionsItemModel(string.Empty, string.Empty, 0, 0f);
        
        public readonly string Id;
        public readonly string AssetId;
        public readonly int Rarity;
        private readonly float _extraMultiplier;

        public AuctionsItemModel(string id, string assetId, int rarity, float extraMultiplier)
        {
            Id = id;
            AssetId = assetId;
            Rarity = rarity;
            _extraMultiplier = extraMultiplier;
        }

        /// <summary>
        /// Truncates toward zero: 0.5 gives 50, and 1.255 gives 125.
        /// </summary>
        public int ExtraMultiplierPercentage {  get { return (int) (_extraMultiplier * 100f); } }
    }
}
