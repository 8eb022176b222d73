/*
 * Presents one inventory slot on top of the shared item presenter base. It exposes the item's
 * asset id and item id, and it lets the inventory mark the slot as hidden or collected. A slot
 * whose item equals the model's Empty value is shown as locked.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for an item in inventory.
    /// </summary>
    public class AuctionsInventoryItemPresenter : AuctionsItemPresenterBase<IAuctionInventoryItem>
    {
        public string AssetId => Item.AssetId;

        public string ItemId => Item.Id;

        bool IsLocked => Item == AuctionsItemModel.Empty;

        public AuctionsInventoryItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }

        public override void WithData(AuctionsItemModel item)
        {
            // The base fills in the rarity and VIP data first. For a locked slot, the lines below
            // then clear the names and hide the VIP mark.
            base.WithData(item);
            if (IsLocked)
            {
                View.SetLockedState();
                View.SetRarityName(string.Empty);
                View.SetItemNameText(string.Empty);
                View.HideVipIndication();
            }
        }

        public void SetHiddenState() => View.SetHiddenState();

        public void SetCollected() => View.SetCollectedState();
    }
}
