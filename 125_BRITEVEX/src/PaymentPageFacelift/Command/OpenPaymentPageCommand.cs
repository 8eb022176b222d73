/*
 * Opens the store for a controller. It first publishes an OpenSlotoStore request on the event bus.
 * Only when that request returns no result and the controller is not stopped does it fall back to
 * the facelift payment page. A successful purchase from that page goes to a coin, booster or
 * second-currency result command; otherwise it tries low-coin and low-spin feature offers, then a
 * lack-of-coins personal offer. The controller's StopToken is checked between steps, and
 * PaymentPagePopupClosed is published at the end of each run that does not throw.
 */
using Core;
using EventBus;
using EventBus.Events.Data;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Contracts.Command;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.PaymentPageFacelift.Contracts;
using SF.Common.UI.Views;
using BRITEVEX.PaymentPageFacelift.Provider;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using System.Threading.Tasks;
using EventBus.Extensions;
using BRITEVEX.Boosters.API.Model;
using XLog;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.PaymentPageFacelift.API.Command;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class OpenPaymentPageCommand : IOpenPaymentPageCommand
    {
        private readonly IPaymentPageFaceliftControllerProvider _controllerProvider;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IPaymentPageSkinProvider _skinProvider;
        private readonly ICommandFactory _commandFactory;
        private readonly IPersonalOffersService _personalOffers;
        private readonly IFeatureOfferService _featureOfferService;

        private static readonly Logger Log = LogManager.Default.GetLogger("OpenPaymentPageCommand");

        public OpenPaymentPageCommand(ICommandFactory commandFactory, IPersonalOffersService personalOffers, IFeatureOfferService featureOfferService, IPaymentPageFaceliftControllerProvider controllerProvider, IEventBusPublisher eventBusPublisher, IPaymentPageSkinProvider skinProvider)
        {
            _commandFactory = commandFactory;
            _personalOffers = personalOffers;
            _featureOfferService = featureOfferService;
            _controllerProvider = controllerProvider;
            _eventBusPublisher = eventBusPublisher;
            _skinProvider = skinProvider;
        }

        /// <summary>
        /// The skin lock from LockSkin is disposed only after the awaited CreatePaymentPageFacelift
        /// returns, so it is held while the page is being created. startTab becomes the entering
        /// scroll target.
        /// </summary>
        protected async Task<OperationResult<BuyResultBase>> OpenPaymentPage(IControllerBase controller, TransactionSourceType source, PaymentPageTabs startTab = PaymentPageTabs.ComfortZone, string inAppId = "")
        {
            using (var currentSkin = _skinProvider.LockSkin())
            {
                var skinType = currentSkin.Skin.Type;

                return await _controllerProvider.CreatePaymentPageFacelift(controller, source, inAppId,
                    GetEnteringScrollTargetByTab(startTab), skinType);
            }
        }

        public async Task<PaymentPageResult> Execute(IControllerBase controller, TransactionSourceType source, PaymentPageTabs startTab = PaymentPageTabs.ComfortZone, string inAppId = "")
        {
            Log.Info(LogCategory.Feature | LogCategory.Payments, "Executing command...");

            // The enums are sent as ints and the view context by its Id, and the request is tied
            // to the controller's StopToken.
            PaymentPageResult result = await _eventBusPublisher.PublishRequestSafe<PaymentPageResult>("BRITEVEX.SlotoStore", "OpenSlotoStore",
                new SlotoStoreParameters()
                {
                    TransactionSourceTypeValue = (int)source,
                    PaymentPageTabsValue = (int)startTab,
                    InAppId = inAppId,
                    ViewContextId = controller.ViewContext.Id
                },
                controller.StopToken);

            // A null result means the bus request produced no PaymentPageResult, so the facelift
            // page is opened here instead, unless the controller has stopped.
            if (result == null && !controller.StopToken.IsCancellationRequested)
            {
                var openResult = await OpenPaymentPage(controller, source, startTab, inAppId);

                if (!controller.StopToken.IsCancellationRequested)
                {
                    // Counts as a purchase only when the page task completed with a non-null
                    // result that is not the EmptyBuyResult instance and has IsSuccess set;
                    // anything else runs the offer fallback.
                    if (openResult.IsCompleted && openResult.Result != null && openResult.Result != EmptyBuyResult.Instance && openResult.Result.IsSuccess)
                    {
                        var controllerResult = openResult.Result;
                        var isHandled = await HandlePaymentPageResult(controller, controllerResult);

                        // The flags come from the result's runtime type. BoosterType is the
                        // booster result's Type as an int, or 0 for a result that is not a booster
                        // result.
                        result = new PaymentPageResult
                        {
                            IsHandled = isHandled,
                            IsCoinsResult = controllerResult is BuyCoinsResult,
                            IsGemsResult = controllerResult is BuySecondCurrencyResult,
                            IsBoosterResult = controllerResult is BuyBoostersResultBase,
                            BoosterType = controllerResult is BuyBoostersResultBase boostersResultBase ? (int)boostersResultBase.Type : 0
                        };
                    }
                    else
                    {
                        // PaymentPage wasn't opened because of various reasons
                        // Should trigger new Feature offers (it has higher priority for player)
                        await TriggerFeatureOffers(controller.StopToken);

                        // Handle other offers if feature offers are not triggered or if they were interrupted
                        var triggered = false;
                        // A cancellation during the feature offers skips the personal offer, which
                        // leaves IsHandled false.
                        if (false == controller.StopToken.IsCancellationRequested)
                        {
                            triggered = await _personalOffers.TriggerOffer(TriggerType.LackOfCoins);
                        }

                        result = new PaymentPageResult
                        {
                            IsHandled = triggered
                        };
                    }
                }
            }

            // A stopped controller or a null bus result still yields a default PaymentPageResult,
            // so this method never returns null.
            result = result ?? new PaymentPageResult();
            // Published on each path that does not throw, including cancellation and results that
            // come from the bus handler.
            _eventBusPublisher.PublishSimple("Payments", "PaymentPagePopupClosed");

            return result;
        }

        /// <summary>
        /// Tries the LowCoin, then LowSpins, then StubSpins offers for the lack-of-coins-or-spins
        /// trigger, one after another. It returns early as soon as the token is cancelled, and each
        /// Trigger call receives the token as well.
        /// </summary>
        private async Task TriggerFeatureOffers(System.Threading.CancellationToken stopToken)
        {
            var offerData = new FeatureOfferData(FeatureOfferTrigger.LackOfCoinsOrSpins, FeatureOfferType.LowCoin, 
                -1, FeatureOfferDisplayType.Regular, "", -1);
            await _featureOfferService.Trigger(offerData, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return;
            } 

            offerData = new FeatureOfferData(FeatureOfferTrigger.LackOfCoinsOrSpins, FeatureOfferType.LowSpins, 
                -1, FeatureOfferDisplayType.Regular, "", -1);
            await _featureOfferService.Trigger(offerData, stopToken);

            if (stopToken.IsCancellationRequested)
            {
                return;
            } 

            offerData = new FeatureOfferData(FeatureOfferTrigger.LackOfCoinsOrSpins, FeatureOfferType.StubSpins, 
                -1, FeatureOfferDisplayType.Regular, "", -1);
            await _featureOfferService.Trigger(offerData, stopToken);
        }

        /// <summary>
        /// Picks the follow-up command by the result's runtime type, checked in the order coins,
        /// boosters, second currency; the returned bool becomes IsHandled.
        /// </summary>
        private Task<bool> HandlePaymentPageResult(IControllerBase controller, BuyResultBase result)
        {
            /*
            Note: some of results (BuyLuckyFriendResult, BuyMegaMegaJackpotResult) do not
            handle by this command because it has handled in Payment Page and it's mini games */

            if (result is BuyCoinsResult)
                return _commandFactory.Get<BuyCoinsResultCommand>()
                    .Execute(controller, result as BuyCoinsResult);
            if (result is BuyBoostersResultBase)
            {
                return _commandFactory.Get<BuyBoosterResultCommand>()
                    .Execute(controller, result as BuyBoostersResultBase);
            }
            if (result is BuySecondCurrencyResult)
                return _commandFactory.Get<BuySecondCurrencyResultCommand>()
                    .Execute(controller, result as BuySecondCurrencyResult);

            // Any other result type is reported as not handled.
            return Task.FromResult(false);
        }

        /// <summary>
        /// Maps the three supported tabs to their scroll targets. Any other tab logs an error and
        /// falls back to ComfortZone, the same default tab Execute uses.
        /// </summary>
        public static PaymentPageFaceliftEnteringScrollTarget GetEnteringScrollTargetByTab(PaymentPageTabs tab)
        {
            switch (tab)
            {
                case PaymentPageTabs.Boosters:
                    return PaymentPageFaceliftEnteringScrollTarget.Boosters;
                case PaymentPageTabs.ComfortZone:
                    return PaymentPageFaceliftEnteringScrollTarget.ComfortZone;
                case PaymentPageTabs.Gems:
                    return PaymentPageFaceliftEnteringScrollTarget.Gems;
                default:
                    Monosyne.Dev.Log.Error($"Scroll target by tab: {tab} isn't supported! Scrolled to comfort zone!");
                    return PaymentPageFaceliftEnteringScrollTarget.ComfortZone;
            }
        }
    }
}
