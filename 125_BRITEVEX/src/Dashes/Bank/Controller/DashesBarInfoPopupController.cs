/*
 * Shows the bank info popup with the bank model read from IDashesBankService when TrySetData runs,
 * then leaves the result to the base class.
 */
using System.Threading.Tasks;
using BRITEVEX.Dashes.Bank.Service;
using BRITEVEX.Dashes.Bank.View.InfoPopup;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Controller;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.Dashes.Bank.Controller
{
    public class DashesBarInfoPopupController : DashesPopupControllerBase<DashesBankInfoPopupPresenter,
        DashesBankInfoPopup, IDashesBankInfoPopup>
    {
        private readonly IDashesBankService _bankService;
        public DashesBarInfoPopupController(Presenters.Presenter.IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler, IDashesBankService bankService) : base(presenterFactory,
            assetsHandler)
        {
            _bankService = bankService;
        }

        protected override Task<bool> TrySetData()
        {
            // Read once here; this controller does not subscribe to BankModelUpdated, so the popup
            // keeps the model it had when opened.
            var model = _bankService.DashesBankModel;
            Presenter.Show(model);
            return base.TrySetData();
        }
    }
}
