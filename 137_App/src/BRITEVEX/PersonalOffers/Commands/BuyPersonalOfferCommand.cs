using System;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PersonalOffers.API.Commands;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.PersonalOffers.API.Requests;
using BRITEVEX.PersonalOffers.ServerApi.Service;
using BRITEVEX.PersonalOffers.Service;
using InAppPurchases;
using InAppPurchases.GooglePlay;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.PersonalOffers.Commands
{
    /// <summary>
    /// Buys an offer's product (its card's mobile product) in the device's store; a bought product is sent with the offer
    /// to the personal offers service, which verifies and grants it, and only then is it fulfilled in the store and the
    /// offer is no longer active. The player cancelling the store's dialog is Cancelled; nothing is granted then.
    /// </summary>
    public class BuyPersonalOfferCommand : IBuyPersonalOfferCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BuyPersonalOfferCommand));

        private readonly IPurchaseService<GooglePlayPurchase, object> _store;
        private readonly IPersonalOffersServerApi _api;
        private readonly PersonalOffersService _offers;

        public BuyPersonalOfferCommand(IPurchaseService<GooglePlayPurchase, object> store, IPersonalOffersServerApi api, PersonalOffersService offers)
        {
            _store = store;
            _api = api;
            _offers = offers;
        }

        public async Task<PaymentFlowStatus> Execute(IControllerBase controller, PersonalOfferViewModel offer, TransactionSourceType sourceType)
        {
            var option = offer?.PaymentCardModel;
            if (offer == null || offer == PersonalOfferViewModel.Empty || string.IsNullOrEmpty(option?.MobileProductName))
                return PaymentFlowStatus.Failed;

            if (!await _store.Initialize())
                return PaymentFlowStatus.Failed;

            var purchase = await _store.Purchase(option.MobileProductName, null);
            switch (purchase.Status)
            {
                case PurchaseStatus.Purchased:
                    break;
                case PurchaseStatus.Canceled:
                    return PaymentFlowStatus.Cancelled;
                default:
                    return purchase.Error == PurchaseError.Pending ? PaymentFlowStatus.Pending : PaymentFlowStatus.Failed;
            }

            try
            {
                var answer = await _api.Buy(new PersonalOfferBuyRequest(offer.OfferId, option.PageAttributeId, purchase.GetValues()));
                if (answer?.result != "OK")
                    return PaymentFlowStatus.PurchaseOrVerifyFailed;
            }
            catch (Exception e)
            {
                Log.Warn($"Offer {offer.OfferId} ({sourceType}) was not verified: {e.Message}");
                return PaymentFlowStatus.PurchaseOrVerifyFailed;
            }

            await _store.Fulfill(purchase, false);
            _offers.OfferBought(offer.OfferId);
            return PaymentFlowStatus.Success;
        }
    }
}
