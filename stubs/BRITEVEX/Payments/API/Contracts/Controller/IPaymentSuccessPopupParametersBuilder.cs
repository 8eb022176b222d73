// Stand-in for the payments framework's success popup parameters builder (BRITEVEX.Payments.API.Contracts.Controller
// .IPaymentSuccessPopupParametersBuilder): gathers what a purchase brought for its success popup.
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Payments.API.Contracts.Controller
{
    public interface IPaymentSuccessPopupParametersBuilder
    {
        IPaymentSuccessPopupParametersBuilder WithController(IControllerBase controller);

        IPaymentSuccessPopupParametersBuilder WithViewContext(IViewContext viewContext);

        IPaymentSuccessPopupParametersBuilder WithCost(double cost);

        IPaymentSuccessPopupParametersBuilder WithSrPoints(long srPoints);

        IPaymentSuccessPopupParametersBuilder WithCoinsAmount(long coins);

        IPaymentSuccessPopupParametersBuilder WithClubPoints(double clubPoints);

        IPaymentSuccessPopupParametersBuilder WithHintsOfferAmount(long hints);

        IPaymentSuccessPopupParametersBuilder WithExtraPicksPoints(long extraPicks);

        IPaymentSuccessPopupParametersBuilder WithPurchaseWithGiftCard(bool purchaseWithGiftCard);

        IPaymentSuccessPopupParametersBuilder WithSlotoBucks(double slotoBucks);

        PaymentSuccessPopupParameters Build();
    }
}
