/*
 * View contract for the item's state icon: one parameterless setter per icon kind, with
 * SetFriendsPermissionState named as a state.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxStateView
    {
        void SetIconSlotocards();
        void SetIconCoins();
        void SetIconMysteryGift();
        void SetIconMiniGames();
        void SetIconSupport();
        void SetIconGiftCards();
        void SetIconPromoCodes();
        void SetIconRecovery();
        void SetIconRewardedVideo();
        void SetFriendsPermissionState();
        void SetSlotoBucksIcon();
    }
}
