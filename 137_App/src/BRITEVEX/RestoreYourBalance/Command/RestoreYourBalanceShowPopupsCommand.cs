using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RestoreYourBalance.Model;
using BRITEVEX.RestoreYourBalance.Service;
using BRITEVEX.RestoreYourBalance.Tracking;
using BRITEVEX.RestoreYourBalance.View;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.RestoreYourBalance.Command
{
    /// <summary>
    /// Offers the player to restore the balance: the restore popup with the offer's page price; declining it asks once
    /// more (are you sure); accepting either buys the page option, and a bought offer shows the success popup, which
    /// counts the balance up to the restored amount. A decline, a cancelled or failed purchase, or a missing page is
    /// reported to the service with its reason.
    /// </summary>
    public class RestoreYourBalanceShowPopupsCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly UIFactory _uiFactory;
        private readonly IRestoreYourBalanceService _service;

        public RestoreYourBalanceShowPopupsCommand(ICommandFactory commandFactory, UIFactory uiFactory, IRestoreYourBalanceService service)
        {
            _commandFactory = commandFactory;
            _uiFactory = uiFactory;
            _service = service;
        }

        public async Task Execute(ControllerBase controller, RestoreYourBalanceModel model)
        {
            var page = await _commandFactory.Get<RestoreYourBalanceGetPaymentPageCommand>().Execute();
            if (page == null)
            {
                await _service.SendDeclineOffer(model, OfferDeclineReason.PaymentPageFail, string.Empty);
                return;
            }

            var paymentPageId = page.PageId.ToString();
            if (await Ask<RestoreYourBalancePopup>(controller, model, page) != YesNoPopupResult.Yes
                && await Ask<RestoreYourBalanceAreYouSurePopup>(controller, model, page) != YesNoPopupResult.Yes)
            {
                await _service.SendDeclineOffer(model, OfferDeclineReason.User, paymentPageId);
                return;
            }

            var status = await _commandFactory.Get<RestoreYourBalanceBuyOfferCommand>().Execute(model, page);
            if (status != PaymentFlowStatus.Success)
            {
                var reason = status == PaymentFlowStatus.Cancelled ? OfferDeclineReason.ClientCancelled : OfferDeclineReason.PurchaseFail;
                await _service.SendDeclineOffer(model, reason, paymentPageId);
                return;
            }

            if (!controller.IsControllerAlive)
                return;
            var successPopup = _uiFactory.CreateAndInitialize<RestoreYourBalanceSuccessPopup>();
            successPopup.SetBalance(model.maxBalance);
            await controller.ShowPopup(successPopup);
        }

        private async Task<YesNoPopupResult> Ask<TPopup>(ControllerBase controller, RestoreYourBalanceModel model,
            RestoreYourBalancePaymentPageTemplateModel page) where TPopup : RestoreYourBalancePopupBase
        {
            if (!controller.IsControllerAlive)
                return YesNoPopupResult.No;
            var popup = _uiFactory.CreateAndInitialize<TPopup>();
            popup.SetData(model, page.PaymentOption);
            var result = await controller.ShowPopup(popup);
            return result.IsCompleted ? result.Value : YesNoPopupResult.No;
        }
    }
}
