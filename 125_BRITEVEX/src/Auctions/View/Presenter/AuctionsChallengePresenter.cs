/*
 * Drives the challenge popup for the current auction item. WithData stores the auction info, fills
 * the item through the base item presenter and sets an upper-cased description. When the view
 * reports that it opened, the stored flags choose the content: a completable set wins over an
 * alternative offer, and with neither the popup starts its auto-close delay. Both shown branches
 * hide the collect button and reveal the item info two seconds later, and a screen touch hides the
 * exclusive item info before showing the buttons.
 */
using System;
using JetBrains.Annotations;
using SF.Common;
using SF.Common.Time;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for the challenge popup.
    /// </summary>
    [PublicAPI]
    public class AuctionsChallengePresenter : AuctionsItemPresenter
    {
        const int ItemsInfoDelay = 2000;
        readonly IDelayWrapper _delayWrapper;
        AuctionsInfoModel _auctionsInfo;

        /// <summary>
        /// The base view is cast on every access, so the view given to this presenter must also
        /// implement the challenge interface.
        /// </summary>
        IAuctionsChallengeWithItem ChallengeView => (IAuctionsChallengeWithItem) View;

        public AuctionsChallengePresenter(PresenterParameters parameters, IDelayWrapper delayWrapper) : base(parameters)
        {
            _delayWrapper = delayWrapper;
            ChallengeView.Opened += OnPopupOpened;
            ChallengeView.ScreenTouched += OnScreenTouched;
        }

        public void WithData(AuctionsInfoModel auctionsInfo, string description)
        {
            _auctionsInfo = auctionsInfo;
            WithData(auctionsInfo.CurrentItem);
            ChallengeView.SetDescriptionText(description.ToUpperInvariant());
        }

        protected override void OnViewDispose()
        {
            ChallengeView.Opened -= OnPopupOpened;
            ChallengeView.ScreenTouched -= OnScreenTouched;
            base.OnViewDispose();
        }

        void OnPopupOpened()
        {
            // This reads the info that WithData stored, so WithData must run before the view
            // opens.
            if (_auctionsInfo.CanCompleteSet)
            {
                ChallengeView.ShowPartOfSet();
                ShowInfo();
                return;
            }

            if (_auctionsInfo.CanOfferAlternative)
            {
                ChallengeView.ShowExclusive();
                ShowInfo();
                return;
            }

            ChallengeView.StartAutoCloseDelay();
        }

        void ShowInfo()
        {
            ChallengeView.HideCollectButton();
            _delayWrapper.Delay(ItemsInfoDelay).Then(ChallengeView.ShowItemsInfo);
        }

        void OnScreenTouched()
        {
            ChallengeView.HideExclusiveItemsInfo().Then(ChallengeView.ShowButtons);
        }
    }
}
