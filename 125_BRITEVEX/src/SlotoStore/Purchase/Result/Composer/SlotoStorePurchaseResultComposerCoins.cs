/*
 * Builds the coins buy result from the tile's ChipsLittle bundle item, carrying the item's amount
 * and the tile's payment option id. Without such an item it returns the shared empty result.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Payments.API.Model.TransactionStatus;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Composer
{
    public class SlotoStorePurchaseResultComposerCoins : SlotoStorePurchaseResultComposerBase
    {
        public override SkuId SupportedSku => SkuId.ChipsLittle;

        protected override BuyResultBase GetSkuResult(SlotoStorePaymentPageTileInfo info)
        {
            var bundleItem = info.Bundle.FirstOrDefault(bundleItem => bundleItem.SkuModel.SkuId == SkuId.ChipsLittle.ToStringSku());

            if (bundleItem != null)
            {
                // GetData is not null-checked here, so the ChipsLittle item must carry a
                // SkuDataAmountModel.
                var result = new BuyCoinsResult
                {
                    AdditionalInfo = new TransactionAdditionalInfo(),
                    PurchasedAmount = bundleItem.SkuModel.GetData<SkuDataAmountModel>().Amount,
                    PaymentOptionId = info.OptionId
                };
                // mgapAvailable is true when any bundle item is Mgap or MgapExtra, so a tile with
                // either item reports it.
                result.AdditionalInfo.mgapAvailable = info.Bundle.Any(model => model.SkuModel.SkuId == SkuId.Mgap.ToStringSku() || model.SkuModel.SkuId == SkuId.MgapExtra.ToStringSku());
                return result;
            }

            return EmptyBuyResult.Instance;
        }
    }
}
