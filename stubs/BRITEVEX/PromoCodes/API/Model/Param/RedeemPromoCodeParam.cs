// Stand-in for the promo codes service's redeem request (BRITEVEX.PromoCodes.API.Model.Param): a promo code to redeem
// ("PromoCodesEventBusTopic"/"RedeemPromoCode") from a controller.
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PromoCodes.API.Model.Param
{
    public class RedeemPromoCodeParam
    {
        public IControllerBase Controller { get; set; }

        public PromoCodeModel PromoCode { get; set; }
    }
}
