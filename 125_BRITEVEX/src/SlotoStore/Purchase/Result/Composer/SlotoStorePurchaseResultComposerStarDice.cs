/*
 * Builds the StarDice buy result from the tile's StarDice bundle item, with the item's duration as
 * the time to finish. It falls back to the shared empty result when the bundle lacks that item.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Composer
{
    public class SlotoStorePurchaseResultComposerStarDice : SlotoStorePurchaseResultComposerBase
    {
        public override SkuId SupportedSku => SkuId.StarDice;

        protected override BuyResultBase GetSkuResult(SlotoStorePaymentPageTileInfo info)
        {
            var bundleItem = info.Bundle.FirstOrDefault(bundleItem => bundleItem.SkuModel.SkuId == SkuId.StarDice.ToStringSku());

            if (bundleItem != null)
            {
                // TimeToFinish gets DurationSec cast explicitly to int, so the item must carry a
                // SkuDataDurationModel.
                return new BuyStarDiceResult
                {
                    TimeToFinish     = (int) bundleItem.SkuModel.GetData<SkuDataDurationModel>().DurationSec
                };
            }

            return EmptyBuyResult.Instance;
        }
    }
}
