/*
 * Composer contract that declares one SupportedSku and turns a payment flow result plus tile info
 * into a buy result.
 */
using SF.Common.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Composer
{
    public interface ISlotoStorePurchaseResultComposer
    {
        SkuId SupportedSku
        {
            get;
        }

        BuyResultBase Compose(PaymentFlowResult paymentFlowResult, SlotoStorePaymentPageTileInfo info);
    }
}
