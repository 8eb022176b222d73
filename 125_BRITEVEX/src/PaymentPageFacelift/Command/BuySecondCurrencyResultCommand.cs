/*
 * Handles a finished second-currency purchase. With the controller's view context locked and the
 * controller not stopped, it shows the second-currency success popup and then refreshes the
 * balance with the Purchase update type. When the stop token is already cancelled, neither step
 * runs, but Execute still returns true.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PaymentPageFacelift.Command;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class BuySecondCurrencyResultCommand
    {
        private readonly IPaymentPopups _paymentPopups;
        private readonly ISecondCurrencyBalanceService _balanceService;

        public BuySecondCurrencyResultCommand(
            IPaymentPopups paymentPopups, 
            ISecondCurrencyBalanceService balanceService)
        {
            _paymentPopups = paymentPopups;
            _balanceService = balanceService;
        }
        
        public async Task<bool> Execute(IControllerBase controller, BuySecondCurrencyResult buyGemsResult)
        {
            using (var lockedContext = await controller.ViewContext.Lock())
            {
                if (controller.StopToken.IsCancellationRequested == false)
                {
                    await ShowSuccessPopup(controller, buyGemsResult, lockedContext);
                    // Runs only after the popup task completes. Both steps happen while the view
                    // context lock is still held.
                    await _balanceService.RefreshBalance(BalanceUpdateType.Purchase);
                }
            }
            return true;
        }
        /// <summary>
        /// Returns the popup task directly and lets the caller await it. The stamp card flag is
        /// always false for this purchase type, and the last argument is passed as 0.
        /// </summary>
        private Task ShowSuccessPopup(
            IControllerBase controller,
            BuySecondCurrencyResult buyResult,
            IViewContext lockedContext)
        {
            var isPurchasedWithPromo = buyResult.CardTypeId != PromoModes.NoPromo;
            return _paymentPopups.ShowSuccessSecondCurrencyPopup(
                controller,
                buyResult.PurchasedAmount,
                buyResult.Cost,
                buyResult.SrPoints,
                buyResult.ClubPoints,
                buyResult.HintsOffer,
                buyResult.SlotoBucks,
                lockedContext,
                isPurchasedWithPromo,
                purchaseWithStampCard: false,
                buyResult.ExtraPicks,
                0);
        }

    }
}
