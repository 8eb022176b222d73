/*
 * Wraps an item array; Empty holds a zero-length array, so callers can iterate it without a null
 * check.
 */
namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsItemsModel
    {
        public static AuctionsItemsModel Empty = new AuctionsItemsModel(new AuctionsItemModel[0]);
        
        public readonly AuctionsItemModel[] Items;

        public AuctionsItemsModel(AuctionsItemModel[] items)
        {
            Items = items;
        }
    }
}
