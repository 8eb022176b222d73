// Stand-in for the framework's payment popups (BRITEVEX.Payments.API.Contracts.View.PaymentPopups): the small generic
// popup is the generic popup (GenericPopup) with its one button, shown in the controller's or the given view context
// until the player closes it; a purchase's result popup is that popup with what was bought, a failed purchase's that
// popup saying so (store paid and not verified, or not paid).
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Payments.API.Model;
using InAppPurchases;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.TextResources;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.Payments.API.Contracts.View
{
    public class PaymentPopups : IPaymentPopups
    {
        private readonly IUIFactory _uiFactory;

        public PaymentPopups(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public Task ShowSmallGenericPopup(IControllerBase controller, string title, string message, string buttonText)
        {
            return ShowSmallGenericPopupInViewContext(((ControllerBase)controller).ViewContext, title, message, buttonText);
        }

        public Task ShowSmallGenericPopupInViewContext(IViewContext viewContext, string title, string message, string buttonText)
        {
            return viewContext.CreateAndShowPopup(
                () => _uiFactory.CreateAndInitialize<GenericPopup>().WithOneButton(buttonText, title, message),
                CancellationToken.None);
        }

        public Task ShowSuccessPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints, int hintsOffer,
            IViewContext lockedContext, bool isPurchasedWithPromo, bool purchaseWithStampCard, long extraPicks, long doorsExtraTickets,
            double slotoBucks, bool withCoinsAnimation) =>
            ShowSuccess(lockedContext, string.Format(AppResources.Payments_line_CoinsAdded, Amount(purchasedAmount)));

        public Task ShowSuccessPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints, long hintsOffer,
            IViewContext lockedContext, bool isPurchasedWithPromo, bool purchaseWithStampCard, long extraPicks, long doorsExtraTickets,
            double slotoBucks, bool withCoinsAnimation) =>
            ShowSuccess(lockedContext, string.Format(AppResources.Payments_line_CoinsAdded, Amount(purchasedAmount)));

        public Task ShowSuccessPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints, long hintsOffer,
            long extraPicksPoints = 0, long doorsTicketsAmount = 0, double slotoBucksAmount = 0, bool forceShowSlotoBucks = false) =>
            ShowSuccess(((ControllerBase)controller).ViewContext, string.Format(AppResources.Payments_line_CoinsAdded, Amount(purchasedAmount)));

        public Task ShowSuccessPopupWithoutMainBenefit(Controller.PaymentSuccessPopupParameters parameters) =>
            ShowSuccess(parameters.ViewContext ?? ((ControllerBase)parameters.Controller).ViewContext, string.Empty);

        public Task ShowSuccessSecondCurrencyPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints,
            long hintsOffer, double slotoBucks, long extraPicksPoints = 0, long doorsTicketsAmount = 0) =>
            ShowSuccess(((ControllerBase)controller).ViewContext, string.Format(AppResources.Payments_line_GemsAdded, Amount(purchasedAmount)));

        public Task ShowSuccessPopupWithDrinkOnUs(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints,
            double slotoBucks, IViewContext lockedContext, bool purchaseWithStampCard) =>
            ShowSuccess(lockedContext, string.Format(AppResources.Payments_line_CoinsAdded, Amount(purchasedAmount)));

        public Task ShowSuccessBoostersPopup(IControllerBase controller, int boosterType, long timeToFinish, double cost, long srPoints,
            double clubPoints, IViewContext lockedContext, bool isPurchasedWithPromo) =>
            ShowSuccess(lockedContext, string.Format(AppResources.Payments_line_BoosterActive, timeToFinish / 60));

        public Task ShowSuccessSecondCurrencyPopup(IControllerBase controller, double purchasedAmount, double cost, long srPoints, double clubPoints,
            int hintsOffer, double slotoBucks, IViewContext lockedContext, bool isPurchasedWithPromo, bool purchaseWithStampCard, long extraPicks,
            long doorsExtraTickets) =>
            ShowSuccess(lockedContext, string.Format(AppResources.Payments_line_GemsAdded, Amount(purchasedAmount)));

        public Task ShowPaymentsRestrictedPopup(IControllerBase controller, IViewContext viewContext = null) =>
            ShowSmallGenericPopupInViewContext(viewContext ?? ((ControllerBase)controller).ViewContext, AppResources.Payments_title_PurchaseFailed,
                AppResources.Payments_line_PaymentsRestricted, AppResources.Popups_btnName_Ok);

        public Task ShowPurchaseFailedPopup(IControllerBase controller, string message = null, IViewContext viewContext = null) =>
            ShowSmallGenericPopupInViewContext(viewContext ?? ((ControllerBase)controller).ViewContext, AppResources.Payments_title_PurchaseFailed,
                string.IsNullOrEmpty(message) ? AppResources.Payments_line_PurchaseFailed : message, AppResources.Popups_btnName_Ok);

        public Task ChooseAndShowPurchaseFailedPopup(IControllerBase controller, IPayment<PaymentExtra> payment, IViewContext viewContext = null) =>
            ShowPurchaseFailedPopup(controller, payment?.Purchase?.Status == PurchaseStatus.Purchased
                ? AppResources.Payments_line_PurchaseNotVerified
                : AppResources.Payments_line_PurchaseFailed, viewContext);

        private Task ShowSuccess(IViewContext viewContext, string message) =>
            ShowSmallGenericPopupInViewContext(viewContext, AppResources.Payments_title_PurchaseSuccessful, message, AppResources.Popups_btnName_Ok);

        private static string Amount(double amount) => amount.ToString("N0", CultureInfo.InvariantCulture);
    }

    public class PaymentPopupsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<PaymentPopups>().As<IPaymentPopups>();
            builder.RegisterType<Controller.PaymentSuccessPopupParametersBuilder>().As<Controller.IPaymentSuccessPopupParametersBuilder>();
        }
    }
}
