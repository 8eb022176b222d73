/*
 * View contract for group-level buttons. HideAllButtons and HideExtendGifts are the only hide
 * calls, and ShowCollectAllButton is the only method that takes a parameter.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxGroupButtonsView
    {
        void ShowCollectAllButton(bool isEnabled);
        void ShowSeeMoreContainer();
        void ShowSeeMorePromoCode();
        void ShowWatchVideo();
        void ShowVideoTimer();
        void HideAllButtons();
        void ShowExtendGifts();
        void HideExtendGifts();
    }
}
