/*
 * Inventory item view that adds locked, collected and hidden states and a Show call.
 */
namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionInventoryItem : IAuctionsItem
    {
        void SetLockedState();

        void Show();

        void SetCollectedState();

        void SetHiddenState();
    }
}
