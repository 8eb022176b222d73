/*
 * Shared template for building a buy result from a payment flow and a tile. Compose asks the
 * subclass's GetSkuResult for the SKU-specific result object, then fills in the fields that every
 * purchase has. Success, SrPoints and club points come from the payment flow's transaction status.
 * Extra picks and doors extra tickets come from the tile's bundle items.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Payments.API.Model.TransactionStatus;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Composer
{
    public abstract class SlotoStorePurchaseResultComposerBase : ISlotoStorePurchaseResultComposer
    {
        public abstract SkuId SupportedSku { get; }

        public BuyResultBase Compose(PaymentFlowResult paymentFlowResult, SlotoStorePaymentPageTileInfo info)
        {
            var result                      = GetSkuResult(info);
            // Only PaymentFlowStatus.Complete counts as success; any other status leaves IsSuccess
            // false, and the remaining fields are still filled.
            result.IsSuccess                = paymentFlowResult.Status == PaymentFlowStatus.Complete;
            result.Cost                     = info.Cost;
            result.CardTypeId               = GetGiftCardType(info);
            result.SrPoints                 = GetTrsPoints(paymentFlowResult);
            result.ClubPoints               = GetSlotoClubPoints(paymentFlowResult);
            result.ExtraPicks               = GetExtraPicks(info);
            result.DoorsExtraTickets        = GetDoorsExtraTickets(info);
            result.AdditionalGiftCards      = GetAdditionalGiftCards(info);
            result.SlotoBucks               = GetSlotoBucks(info);

            return result;
        }

        protected abstract BuyResultBase GetSkuResult(SlotoStorePaymentPageTileInfo info);

        private static long GetTrsPoints(PaymentFlowResult paymentFlowResult)
        {
            // A null flow, payment or extra yields 0, and so does a transaction status that is not
            // an ITransactionStatusModelV3.
            if (paymentFlowResult?.Payment?.Extra == null)
                return 0;

            return paymentFlowResult.Payment.Extra.TransactionStatusResponse is ITransactionStatusModelV3 model 
                ? model.SrPoints : 0;
        }

        private static int GetGiftCardType(SlotoStorePaymentPageTileInfo info)
        {
            return 0;
        }

        private static double GetSlotoClubPoints(PaymentFlowResult paymentFlowResult)
        {
            if (paymentFlowResult?.Payment?.Extra == null)
                return 0;

            var model = paymentFlowResult.Payment.Extra.TransactionStatusResponse as ITransactionStatusModelV3;

            // Club points are the quantity of the Club60 bundle in the V3 transaction status; a
            // missing bundle or a non-V3 status gives 0.
            var result = model != null && model.IsBundlePresent(SkuId.Club60) 
                ? model.GetBundleInfo(SkuId.Club60).quantity : 0;

            return result;
        }

        private static long GetExtraPicks(SlotoStorePaymentPageTileInfo info)
        {
            // Bundle items are matched by comparing their string SKU id with ToStringSku() and the
            // first match wins. A missing item or a null amount model returns 0, but Bundle itself
            // must not be null.
            var bundleItem = info.Bundle.FirstOrDefault(b => b.SkuModel.SkuId == SkuId.ExtraPick.ToStringSku());

            return bundleItem?.SkuModel.GetData<SkuDataAmountModel>()?.IntAmount ?? 0;
        }

        private static int GetAdditionalGiftCards(SlotoStorePaymentPageTileInfo info)
        {
            return 0;
        }

        private static long GetDoorsExtraTickets(SlotoStorePaymentPageTileInfo info)
        {
            // Doors extra tickets are read from the MonthlyDiscount bundle item's IntAmount, with
            // the same first-match rule and 0 fallback as extra picks.
            var bundleItem = info.Bundle.FirstOrDefault(b => b.SkuModel.SkuId == SkuId.MonthlyDiscount.ToStringSku());

            return bundleItem?.SkuModel.GetData<SkuDataAmountModel>()?.IntAmount ?? 0;
        }

        private static double GetSlotoBucks(SlotoStorePaymentPageTileInfo info)
        {
            return 0;
        }
    }
}
