/*
 * Handles a finished coin purchase. Execute first logs an analytics event and publishes the result
 * on the event bus under "Payments"/"SuccessfulCoinsPurchase". It then locks the controller's view
 * context and, inside that lock, chooses which success popup to show, runs the allow-notifications
 * trigger and refreshes promo codes. The stamp-card check runs before the popup choice so that its
 * flag can be passed to either popup. Each UI step re-checks the controller's stop token, so a
 * stopped controller skips the remaining steps while the method still returns true.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Notifications;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PromoCodes.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Segments.Model;
using BRITEVEX.Shared.DrinksOnUs;
using BRITEVEX.Shared.PromoCode;
using BRITEVEX.Shared.Payments.Service;
using BRITEVEX.StampCards.Api;
using Events = BRITEVEX.Analytics.EventStreaming.Events;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class BuyCoinsResultCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly IPaymentPopups _paymentPopups;
        private readonly IAllowNotificationsTrigger _allowNotificationsTrigger;
        private readonly SlotomaniaAnalytics _slotomaniaAnalytics;
        private readonly IAfterPurchaseBonusIndicatorsService _bonusIndicatorsService;
        private readonly IStampCardsIndicationService _stampCardsIndicationService;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IFeatureProvider _featureProvider;

        public BuyCoinsResultCommand(
            ICommandFactory commandFactory,
            IPaymentPopups paymentPopups,
            IAllowNotificationsTrigger allowNotificationsTrigger,
            SlotomaniaAnalytics slotomaniaAnalytics,
            IAfterPurchaseBonusIndicatorsService bonusIndicatorsService,
            IStampCardsIndicationService stampCardsIndicationService,
            IEventBusPublisher eventBusPublisher,
            IFeatureProvider featureProvider)
        {
            _allowNotificationsTrigger = allowNotificationsTrigger;
            _commandFactory = commandFactory;
            _paymentPopups = paymentPopups;
            _slotomaniaAnalytics = slotomaniaAnalytics;
            _bonusIndicatorsService = bonusIndicatorsService;
            _stampCardsIndicationService = stampCardsIndicationService;
            _eventBusPublisher = eventBusPublisher;
            _featureProvider = featureProvider;
        }
        public async Task<bool> Execute(IControllerBase controller, BuyCoinsResult buyCoinsResult)
        {
            // Logging and publishing happen before the view context lock is taken, so they occur
            // even if the controller stops before any popup is shown.
            _slotomaniaAnalytics.LogEvent(Events.ES.MgapPurchasedCoinsEvent(buyCoinsResult.TransactionId));
            
            _eventBusPublisher.Publish(
                "Payments", 
                "SuccessfulCoinsPurchase",
                buyCoinsResult);
            
            using (var lockedContext = await controller.ViewContext.Lock())
            {
                // Asks whether a DrinkOnUs after-purchase bonus is active for the purchased
                // payment option. When one is, that path takes priority over the plain success
                // popup.
                var hasDrinkOnUsBonus = await _bonusIndicatorsService.HasActiveBonusByOption(
                    AfterPurchaseBonusType.DrinkOnUs, 
                    buyCoinsResult.PaymentOptionId);

                var purchaseWithStampCard = await StampCardIndicationCheck();

                if (hasDrinkOnUsBonus)
                {
                    await ShowSuccessPopupWithDrinkOnUs(controller, lockedContext, buyCoinsResult, purchaseWithStampCard);
                }
                else if(!buyCoinsResult.AdditionalInfo.mgapAvailable)
                {
                    await ShowSuccessPopup(controller, buyCoinsResult, lockedContext, purchaseWithStampCard);
                }

                // Checked before each step because earlier awaits may finish after the controller
                // has been stopped. A cancelled stop token skips the step.
                if (IsControllerAlive(controller))
                {
                    await _allowNotificationsTrigger.CheckTrigger(
                        controller,
                        AllowNotificationsSource.PurchaseCoins,
                        lockedContext);
                }

                if (IsControllerAlive(controller))
                {
                    // Promo codes are refreshed for RewardType.CoinPackage after a coin purchase.
                    _commandFactory
                        .Get<PromoCodeRefreshAfterPurchaseCommand>()
                        .Execute(RewardType.CoinPackage);
                }
            }
            
            return true;
        }

        /// <summary>
        /// Refreshes the stamp card expiration time only when the StampCardIcon segment is enabled,
        /// then returns the service's indication flag either way. With the feature off, the flag
        /// reflects whatever state the service already holds.
        /// </summary>
        private async Task<bool> StampCardIndicationCheck()
        {
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.StampCardIcon))
            {
                await _stampCardsIndicationService.UpdateExpirationTime();
            }

            return _stampCardsIndicationService.IsIndicationEnabled;
        }

        /// <summary>
        /// Shows the DrinkOnUs variant of the success popup, then opens the DrinkOnUs screen with
        /// false as its last argument. Each step runs only while the controller is alive, so a stop
        /// between them skips the second.
        /// </summary>
        private async Task ShowSuccessPopupWithDrinkOnUs(
            IControllerBase controller,
            IViewContext lockedContext,
            BuyCoinsResult buyCoinsResult,
            bool purchaseWithStampCard)
        {
            if (IsControllerAlive(controller))
            {
                await _paymentPopups.ShowSuccessPopupWithDrinkOnUs(controller,
                    buyCoinsResult.PurchasedAmount,
                    buyCoinsResult.Cost,
                    buyCoinsResult.SrPoints,
                    buyCoinsResult.ClubPoints,
                    buyCoinsResult.SlotoBucks,
                    lockedContext,
                    purchaseWithStampCard);
            }

            if (IsControllerAlive(controller))
            {
                await _commandFactory.Get<OpenDrinksOnUsCommand>()
                    .Execute(controller, lockedContext, false);
            }
        }

        /// <summary>
        /// Derives the promo flag from the card type and shows the full success popup, which also
        /// receives hints, extra picks, door tickets and sloto bucks. The final argument is always
        /// true here.
        /// </summary>
        private async Task ShowSuccessPopup(
            IControllerBase controller,
            BuyCoinsResult buyCoinsResult,
            IViewContext lockedContext,
            bool purchaseWithStampCard)
        {
            var isPurchasedWithPromo = buyCoinsResult.CardTypeId != PromoModes.NoPromo;
            
            if (IsControllerAlive(controller))
            {
                await _paymentPopups.ShowSuccessPopup(
                    controller,
                    buyCoinsResult.PurchasedAmount,
                    buyCoinsResult.Cost,
                    buyCoinsResult.SrPoints,
                    buyCoinsResult.ClubPoints,
                    buyCoinsResult.HintsOffer,
                    lockedContext, 
                    isPurchasedWithPromo,
                    purchaseWithStampCard,
                    buyCoinsResult.ExtraPicks, 
                    buyCoinsResult.DoorsExtraTickets,
                    buyCoinsResult.SlotoBucks,
                    true);
            }
        }

        /// <summary>
        /// A controller counts as alive while its stop token has not been cancelled. This is the
        /// only liveness test the command uses.
        /// </summary>
        private bool IsControllerAlive(IControllerBase controller)
        {
            return controller.StopToken.IsCancellationRequested == false;
        }
    }
}
