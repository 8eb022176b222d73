/*
 * Handles a successful gems purchase by showing the second-currency success popup under a locked
 * view context and then refreshing the second-currency balance.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SM.Cards.API.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using XLog;

namespace BRITEVEX.SlotoStore.Purchase.Result.Commands.Handlers
{
	public class SlotoStoreHandleGemsPurchaseCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("SlotoStoreHandleGemsPurchaseCommand");
		private readonly IPaymentPopups _paymentPopups;
		private readonly ISecondCurrencyBalanceService _balanceService;

		public SlotoStoreHandleGemsPurchaseCommand(
			IPaymentPopups paymentPopups,
			ISecondCurrencyBalanceService balanceService
		)
		{
			_paymentPopups = paymentPopups;
			_balanceService = balanceService;
		}

		public async Task<bool> Execute(IControllerBase controller, BuySecondCurrencyResult buyGemsResult)
		{
			using (var lockedContext = await controller.ViewContext.Lock())
			{
				// A stopped controller skips both the popup and the balance refresh, and Execute
				// still returns true. The refresh starts only after the popup task completes, and
				// both run while the lock is held.
				if (!controller.StopToken.IsCancellationRequested)
				{
					await ShowSuccessPopup(controller, buyGemsResult, lockedContext);
					await _balanceService.RefreshBalance(BalanceUpdateType.Purchase);
				}
			}
			return true;
		}

		private Task ShowSuccessPopup(IControllerBase controller, BuySecondCurrencyResult buyResult, IViewContext lockedContext)
		{
			// hasCardType is true for any nonzero CardTypeId; the stamp-card flag is always passed
			// as false here.
			bool hasCardType = buyResult.CardTypeId != 0;
			return _paymentPopups.ShowSuccessSecondCurrencyPopup(
				controller,
				buyResult.PurchasedAmount,
				buyResult.Cost,
				buyResult.SrPoints,
				buyResult.ClubPoints,
				buyResult.HintsOffer,
				buyResult.SlotoBucks,
				lockedContext, hasCardType, false, buyResult.ExtraPicks, 0L
			);
		}
	}
}
