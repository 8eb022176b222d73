/*
 * Shows the booster success popup under a locked view context, then registers the bought booster
 * with the boosters service.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Boosters.API.Service;

namespace BRITEVEX.SlotoStore.Purchase.Result.Commands.Handlers
{
	public class SlotoStoreHandleBoosterPurchaseCommand
	{
		private readonly IPaymentPopups _paymentPopups;
		private readonly IBoostersService _boostersService;

		public SlotoStoreHandleBoosterPurchaseCommand(
			IPaymentPopups paymentPopups,
			IBoostersService boostersService)
		{
			_paymentPopups = paymentPopups;
			_boostersService = boostersService;
		}

		public async Task<bool> Execute(IControllerBase controller, BuyBoostersResultBase result)
		{
			using (var lockedContext = await controller.ViewContext.Lock())
			{
				long srPoints = result.SrPoints;
				bool hasCardType = result.CardTypeId != 0;
				await _paymentPopups.ShowSuccessBoostersPopup(controller, (int)result.Type, result.TimeToFinish, result.Cost, srPoints, result.ClubPoints, lockedContext, hasCardType);
			}
			// Runs only after the popup has been awaited and the lock released, and with no
			// stop-token check, so the booster is added whenever the popup call completes without
			// throwing; the result is always true.
			_boostersService.AddBooster(result);
			return true;
		}
	}
}
