/*
 * Handles a finished booster purchase. While it holds a lock on the controller's view context, it
 * shows the booster success popup built from the purchase result. After the lock is released, it
 * registers the booster with the boosters service and returns true.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.PaymentPageFacelift.Command;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class BuyBoosterResultCommand
    {
        private readonly IPaymentPopups _paymentPopups;
        private readonly IBoostersService _boostersService;

        public BuyBoosterResultCommand(
            IPaymentPopups paymentPopups,
            IBoostersService boostersService)
        {
            _paymentPopups = paymentPopups;
            _boostersService = boostersService;
        }

        public async Task<bool> Execute(
            IControllerBase controller,
            BuyBoostersResultBase result)
        {
            using (var lockedContext = await controller.ViewContext.Lock())
            {
                var sps = result.SrPoints;
                // Any card type other than PromoModes.NoPromo counts as a promo purchase, and the
                // popup receives this as a flag.
                var isPurchasedWithPromo = result.CardTypeId != PromoModes.NoPromo;
                
                await _paymentPopups.ShowSuccessBoostersPopup(
                    controller,
                    (int)result.Type, 
                    result.TimeToFinish,
                    result.Cost,
                    sps,
                    result.ClubPoints,
                    lockedContext,
                    isPurchasedWithPromo);
            }
        
            // This runs after the using block has disposed the lock, so the booster is added only
            // once the popup call has completed. It is not gated on the controller's stop token.
            _boostersService.AddBooster(result);           
            return true;
        }
    }
}
