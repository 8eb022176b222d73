/*
 * Builds the second-currency buy result from the tile's GemsLittle bundle item, with its amount
 * and the payment option id. It returns the shared empty result when the bundle has no such item.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Payments.API.Model.TransactionStatus;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Composer
{
    public class SlotoStorePurchaseResultComposerGems : SlotoStorePurchaseResultComposerBase
    {
        public override SkuId SupportedSku => SkuId.GemsLittle;

        protected override BuyResultBase GetSkuResult(SlotoStorePaymentPageTileInfo info)
        {
            var bundleItem = info.Bundle.FirstOrDefault(bundleItem => bundleItem.SkuModel.SkuId == SkuId.GemsLittle.ToStringSku());

            if (bundleItem != null)
            {
                // Unlike the coins result, no mgapAvailable flag is set, so AdditionalInfo keeps
                // its defaults. The item must carry a SkuDataAmountModel.
                return new BuySecondCurrencyResult
                {
                    AdditionalInfo = new TransactionAdditionalInfo(),
                    PurchasedAmount = bundleItem.SkuModel.GetData<SkuDataAmountModel>().Amount,
                    PaymentOptionId = info.OptionId
                };
            }

            return EmptyBuyResult.Instance;
        }
    }
}
