/*
 * Stores a reward model passed to WithData and forwards it to the trader status presenter when the
 * base controller calls SetPopupData. Remote assets for the popup are looked up by the
 * auctions_trader_status tag.
 */
using SF.Common.UI;
using SF.Common.UI.Animations;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Auctions.View.Presenter;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsTraderStatusPopupController :
        AuctionsPopupController<AuctionsTraderStatusPopupPresenter, AuctionsTraderStatusPopup, IAuctionsTraderStatusPopup>
    {
        /// <summary>
        /// Null until WithData runs. SetPopupData forwards whatever value is held at that moment,
        /// so WithData has to be called before the popup data is set.
        /// </summary>
        private AuctionsRewardModel _reward;

        public AuctionsTraderStatusPopupController(
            IPresenterFactory presenterFactory, 
            ICommandFactory commandFactory, 
            IRemoteAssetsHandler assetsHandler) : base(presenterFactory, commandFactory, assetsHandler)
        {
        }

        protected override string AssetsTag => "auctions_trader_status";

        public void WithData(AuctionsRewardModel reward)
        {
            _reward = reward;
        }

        protected override void SetPopupData()
        {
            Presenter.SetData(_reward);
        }
    }
}
