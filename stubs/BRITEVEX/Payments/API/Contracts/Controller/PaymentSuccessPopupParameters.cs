// Stand-in for the payments framework's success popup parameters (BRITEVEX.Payments.API.Contracts.Controller
// .PaymentSuccessPopupParameters): what a purchase brought, for its success popup.
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Payments.API.Contracts.Controller
{
    public class PaymentSuccessPopupParameters
    {
        public IControllerBase Controller { get; set; }

        public IViewContext ViewContext { get; set; }

        public double Cost { get; set; }

        public long SrPoints { get; set; }

        public long CoinsAmount { get; set; }

        public double ClubPoints { get; set; }

        public long HintsOfferAmount { get; set; }

        public long ExtraPicksPoints { get; set; }

        public bool PurchaseWithGiftCard { get; set; }

        public double SlotoBucks { get; set; }
    }
}
