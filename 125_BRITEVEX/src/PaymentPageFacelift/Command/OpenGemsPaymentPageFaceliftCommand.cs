/*
 * Opens the gems tab of the payment page when the cached page model has card holders whose main
 * SKU is the gems currency. Otherwise it fires a stub-gems feature offer instead. The page itself
 * is opened through IOpenPaymentPageCommand, resolved from the command factory.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.PaymentPageFacelift.Service;
using PaymentPageTemplate.API.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PaymentPageFacelift.API.Command;

namespace BRITEVEX.PaymentPageFacelift.Command
{
    public class OpenGemsPaymentPageFaceliftCommand : IOpenGemsPageCommand
    {
        private readonly ICommandFactory _commandFactory;
        private readonly PaymentPageFaceliftCacheService _paymentPageCacheService;
        private readonly IFeatureOfferService _featureOfferService;

        public OpenGemsPaymentPageFaceliftCommand(
            ICommandFactory commandFactory,
            PaymentPageFaceliftCacheService paymentPageCacheService,
            IFeatureOfferService featureOfferService
        )
        {
            _commandFactory = commandFactory;
            _paymentPageCacheService = paymentPageCacheService;
            _featureOfferService = featureOfferService;
        }

        public async Task Execute(ControllerBase controller, TransactionSourceType sourceType, string inAppId = "")
        {
            var paymentPageModel = await _paymentPageCacheService.GetModel();
            var cardHolders = paymentPageModel.GetCardHoldersWithMainSku(SkuId.GemsSecondCurrency);
            // An empty result means there is no gems content to show, so the player gets the
            // new-product-release offer rather than an empty tab.
            if (cardHolders.Any())
            {
                await _commandFactory.Get<IOpenPaymentPageCommand>()
                    .Execute(controller, sourceType, PaymentPageTabs.Gems, inAppId);
            }
            else
            {
                // sourceType and inAppId are not passed on to the offer.
                var offerData = new FeatureOfferData(FeatureOfferTrigger.NewProductRelease,
                    FeatureOfferType.StubGems, 
                    -1, FeatureOfferDisplayType.Regular, "", -1);
                await _featureOfferService.Trigger(offerData);
            }
        }
    }
}
