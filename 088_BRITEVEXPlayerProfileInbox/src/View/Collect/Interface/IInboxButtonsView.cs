/*
 * View contract for an item's buttons. One call sets all five visibilities together, and separate
 * calls enable or disable the collect and play buttons.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxButtonsView
    {
        void SetButtonVisibility(bool isCollectVisible, bool isCollectAndGiftBackVisible, bool isAddToAlbumVisible, bool isPlayVisible, bool isRedeemVisible);

        void SetCollectButtonState(bool enabled);

        void  SetPlayButtonState(bool enabled);
    }
}
