using System;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RestoreYourBalance.API;
using BRITEVEX.RestoreYourBalance.Model;
using InAppPurchases;
using InAppPurchases.GooglePlay;
using XLog;

namespace BRITEVEX.RestoreYourBalance.Command
{
    /// <summary>
    /// Buys the offer's page option (its mobile product) in the device's store; a bought product is sent with the offer
    /// to the restore-your-balance service, which verifies it and restores the balance, and only then is it fulfilled in
    /// the store. The player cancelling the store's dialog is Cancelled; nothing is granted then.
    /// </summary>
    public class RestoreYourBalanceBuyOfferCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RestoreYourBalanceBuyOfferCommand));

        private readonly IPurchaseService<GooglePlayPurchase, object> _store;
        private readonly IRestoreYourBalanceApi _api;

        public RestoreYourBalanceBuyOfferCommand(IPurchaseService<GooglePlayPurchase, object> store, IRestoreYourBalanceApi api)
        {
            _store = store;
            _api = api;
        }

        public async Task<PaymentFlowStatus> Execute(RestoreYourBalanceModel model, RestoreYourBalancePaymentPageTemplateModel page)
        {
            if (string.IsNullOrEmpty(page.MobileProductName) || !await _store.Initialize())
                return PaymentFlowStatus.Failed;

            var purchase = await _store.Purchase(page.MobileProductName, null);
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
                var answer = await _api.BuyOffer(model, page.PageAttributeId, purchase.GetValues());
                if (answer?.result != "OK")
                    return PaymentFlowStatus.PurchaseOrVerifyFailed;
            }
            catch (Exception e)
            {
                Log.Warn($"Offer {model.offerUuid} was not verified: {e.Message}");
                return PaymentFlowStatus.PurchaseOrVerifyFailed;
            }

            await _store.Fulfill(purchase, false);
            return PaymentFlowStatus.Success;
        }
    }
}
