// Stand-in for the framework's payment popups (BRITEVEX.Payments.API.Contracts.View.IPaymentPopups): the small generic
// popup (a title, a message and one button) shown over a controller's screen or in a view context, until the player
// closes it; the result popups of a purchase (what was bought).
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using InAppPurchases;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Payments.API.Contracts.View
{
    public interface IPaymentPopups
    {
        Task ShowSmallGenericPopup(IControllerBase controller, string title, string message, string buttonText);

        Task ShowSmallGenericPopupInViewContext(IViewContext viewContext, string title, string message, string buttonText);

        /// <summary>The coins bought (with what came with them), in the locked view context.</summary>
        Task ShowSuccessPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints, int hintsOffer,
            IViewContext lockedContext, bool isPurchasedWithPromo, bool purchaseWithStampCard, long extraPicks, long doorsExtraTickets,
            double slotoBucks, bool withCoinsAnimation);

        /// <summary>The same, as 047's double mini-game gives it (a long for the hints).</summary>
        Task ShowSuccessPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints, long hintsOffer,
            IViewContext lockedContext, bool isPurchasedWithPromo, bool purchaseWithStampCard, long extraPicks, long doorsExtraTickets,
            double slotoBucks, bool withCoinsAnimation);

        /// <summary>The coins bought (with what came with them), over the controller's screen (125's feature offers).</summary>
        Task ShowSuccessPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints, long hintsOffer,
            long extraPicksPoints = 0, long doorsTicketsAmount = 0, double slotoBucksAmount = 0, bool forceShowSlotoBucks = false);

        /// <summary>A purchase with no coins or gems as its main benefit (what came with it), in the parameters' view context.</summary>
        Task ShowSuccessPopupWithoutMainBenefit(Controller.PaymentSuccessPopupParameters parameters);

        /// <summary>The coins bought, with the drinks-on-us bonus that follows.</summary>
        Task ShowSuccessPopupWithDrinkOnUs(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints,
            double slotoBucks, IViewContext lockedContext, bool purchaseWithStampCard);

        /// <summary>The booster bought (its SKU) and how long it runs (seconds).</summary>
        Task ShowSuccessBoostersPopup(IControllerBase controller, int boosterType, long timeToFinish, double cost, long srPoints, double clubPoints,
            IViewContext lockedContext = null, bool isPurchasedWithPromo = false);

        /// <summary>The gems bought.</summary>
        Task ShowSuccessSecondCurrencyPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints,
            int hintsOffer, double slotoBucks, IViewContext lockedContext, bool isPurchasedWithPromo, bool purchaseWithStampCard, long extraPicks,
            long doorsExtraTickets);
    
        /// <summary>The gems bought, over the controller's screen (125's feature offers).</summary>
        Task ShowSuccessSecondCurrencyPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints,
            long hintsOffer, double slotoBucks, long extraPicksPoints = 0, long doorsTicketsAmount = 0);

        /// <summary>The store does not allow purchases here (in the view context given, else the controller's).</summary>
        Task ShowPaymentsRestrictedPopup(IControllerBase controller, IViewContext viewContext = null);

        /// <summary>The purchase did not go through (message: what to say instead of the usual line).</summary>
        Task ShowPurchaseFailedPopup(IControllerBase controller, string message = null, IViewContext viewContext = null);

        /// <summary>The failed popup that fits the payment: paid in the store and not verified, or not paid.</summary>
        Task ChooseAndShowPurchaseFailedPopup(IControllerBase controller, IPayment<PaymentExtra> payment, IViewContext viewContext = null);
    }
}
