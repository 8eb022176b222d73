/*
 * Shows the cash-or-smash offer popup with assets tagged "auctions_cash_or_smash". The caller
 * hands the offer to WithData before the popup is shown, and SetPopupData passes that stored offer
 * to the presenter.
 */
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsCashOrSmashOfferController :
        AuctionsPopupController<AuctionsCashOrSmashOfferPresenter, AuctionsCashOrSmashOfferPopup, IAuctionsCashOrSmashOffer>
    {
        private AuctionsOfferModel _cashOrSmashOffer;

        public AuctionsCashOrSmashOfferController(IPresenterFactory presenterFactory,
            ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler) : base(presenterFactory, commandFactory, assetsHandler) { }

        protected override string AssetsTag => "auctions_cash_or_smash";

        /// <summary>
        /// Must be called before the popup sets its data; otherwise the presenter receives null.
        /// </summary>
        public void WithData(AuctionsOfferModel cashOrSmashOffer)
        {
            _cashOrSmashOffer = cashOrSmashOffer;
        }

        protected override void SetPopupData()
        {
            Presenter.WithData(_cashOrSmashOffer);
        }
    }
}
