/*
 * Carries the popup type, active item id, collected items and auction info to the inventory popup
 * as one object. All four are set in the constructor and read-only after that.
 */
using BRITEVEX.Auctions.Api.Model;

namespace BRITEVEX.Auctions.View.InventoryConfig
{
    public class AuctionsInventoryParameters
    {
        public readonly AuctionsInventoryPopupType Type;
        public readonly string ActiveItemId;
        public readonly AuctionsItemsModel CollectedItems;
        public readonly AuctionsInfoModel InfoModel;

        public AuctionsInventoryParameters(AuctionsInventoryPopupType type, string activeItemId, AuctionsItemsModel collectedItems, AuctionsInfoModel infoModel)
        {
            Type = type;
            ActiveItemId = activeItemId;
            CollectedItems = collectedItems;
            InfoModel = infoModel;
        }
    }
}
