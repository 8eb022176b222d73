/*
 * Holds at most one collected auction item in memory, with AuctionsItemCollectedModel.Empty as the
 * "no item" marker. HasItem compares Item with that marker, and Clear and the constructor both
 * reset Item to it, so assigning Empty through the setter also reads as no item.
 */
namespace BRITEVEX.Auctions.Cache
{
    using Api.Model;

    public class AuctionsCollectedItemCache : IAuctionsCollectedItemCache
    {
        public AuctionsCollectedItemCache()
        {
            Item = AuctionsItemCollectedModel.Empty;
        }

        public AuctionsItemCollectedModel Item { get; set; }

        public bool HasItem
        {
            get { return Item != AuctionsItemCollectedModel.Empty; }
        }

        public void Clear()
        {
            Item = AuctionsItemCollectedModel.Empty;
        }
    }
}
