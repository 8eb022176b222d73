/*
 * Challenge item view: raises Opened and ScreenTouched and sets description text. It shows the
 * exclusive or part-of-set variant, the buttons and the item info, hides the collect button, hides
 * the exclusive info awaitably, and starts an auto-close delay.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsChallengeWithItem : IAuctionsItem
    {
        event Action Opened;

        event Action ScreenTouched;

        void SetDescriptionText(string text);
        
        void ShowExclusive();

        void ShowPartOfSet();

        void ShowButtons();

        void HideCollectButton();

        void ShowItemsInfo();

        Task HideExclusiveItemsInfo();

        void StartAutoCloseDelay();
    }
}
