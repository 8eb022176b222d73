// Stand-in for the payments framework's success popup parameters builder (BRITEVEX.Payments.API.Contracts.Controller
// .PaymentSuccessPopupParametersBuilder): each call sets one value; Build hands them over.
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Payments.API.Contracts.Controller
{
    public class PaymentSuccessPopupParametersBuilder : IPaymentSuccessPopupParametersBuilder
    {
        private PaymentSuccessPopupParameters _parameters = new PaymentSuccessPopupParameters();

        public IPaymentSuccessPopupParametersBuilder WithController(IControllerBase controller) { _parameters.Controller = controller; return this; }

        public IPaymentSuccessPopupParametersBuilder WithViewContext(IViewContext viewContext) { _parameters.ViewContext = viewContext; return this; }

        public IPaymentSuccessPopupParametersBuilder WithCost(double cost) { _parameters.Cost = cost; return this; }

        public IPaymentSuccessPopupParametersBuilder WithSrPoints(long srPoints) { _parameters.SrPoints = srPoints; return this; }

        public IPaymentSuccessPopupParametersBuilder WithCoinsAmount(long coins) { _parameters.CoinsAmount = coins; return this; }

        public IPaymentSuccessPopupParametersBuilder WithClubPoints(double clubPoints) { _parameters.ClubPoints = clubPoints; return this; }

        public IPaymentSuccessPopupParametersBuilder WithHintsOfferAmount(long hints) { _parameters.HintsOfferAmount = hints; return this; }

        public IPaymentSuccessPopupParametersBuilder WithExtraPicksPoints(long extraPicks) { _parameters.ExtraPicksPoints = extraPicks; return this; }

        public IPaymentSuccessPopupParametersBuilder WithPurchaseWithGiftCard(bool purchaseWithGiftCard) { _parameters.PurchaseWithGiftCard = purchaseWithGiftCard; return this; }

        public IPaymentSuccessPopupParametersBuilder WithSlotoBucks(double slotoBucks) { _parameters.SlotoBucks = slotoBucks; return this; }

        /// <summary>The parameters set so far; the builder starts anew.</summary>
        public PaymentSuccessPopupParameters Build()
        {
            var built = _parameters;
            _parameters = new PaymentSuccessPopupParameters();
            return built;
        }
    }
}
