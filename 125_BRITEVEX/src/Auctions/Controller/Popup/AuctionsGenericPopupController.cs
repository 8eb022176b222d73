/*
 * Shows the generic auctions popup (assets tagged "auctions_generic") in one of three modes. The
 * caller picks the mode with AsError, AsPrizeIssue or AsTimeIsUp before showing, and SetPopupData
 * passes it to the presenter.
 */
using BRITEVEX.Auctions.Command;
using BRITEVEX.Auctions.View.Popup;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Auctions.Controller.Popup
{
    public class AuctionsGenericPopupController : 
        AuctionsPopupController<AuctionsGenericPopupPresenter, AuctionsGenericPopup, IAuctionsGenericPopup>
    {
        /// <summary>
        /// Stays at the enum's zero value if no As… method is called; the last call made wins.
        /// </summary>
        private AuctionsGenericPopupMode _mode;

        public AuctionsGenericPopupController(
            IPresenterFactory presenterFactory,
            ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler) : base(presenterFactory, commandFactory, assetsHandler) { }

        protected override string AssetsTag => "auctions_generic";

        public void AsError()
        {
            _mode = AuctionsGenericPopupMode.Error;
        }

        public void AsPrizeIssue()
        {
            _mode = AuctionsGenericPopupMode.PrizeIssue;
        }

        public void AsTimeIsUp()
        {
            _mode = AuctionsGenericPopupMode.TimeIsUp;
        }

        protected override void SetPopupData()
        {
            Presenter.SetMode(_mode);
        }
    }
}
