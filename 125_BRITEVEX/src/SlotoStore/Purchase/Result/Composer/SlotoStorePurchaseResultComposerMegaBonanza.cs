/*
 * Builds the MegaBonanza buy result from the tile's MegaBonanzaMode bundle item, using that item's
 * duration in seconds as the time to finish. It returns the shared empty result when the item is
 * absent.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Composer
{
    public class SlotoStorePurchaseResultComposerMegaBonanza : SlotoStorePurchaseResultComposerBase
    {
        public override SkuId SupportedSku => SkuId.MegaBonanzaMode;

        protected override BuyResultBase GetSkuResult(SlotoStorePaymentPageTileInfo info)
        {
            var bundleItem = info.Bundle.FirstOrDefault(bundleItem => bundleItem.SkuModel.SkuId == SkuId.MegaBonanzaMode.ToStringSku());

            if (bundleItem != null)
            {
                // The first matching item is used; its duration model is not null-checked, and its
                // DurationSec is cast to int.
                return new BuyMegaBonanzaResult
                {
                    TimeToFinish     = (int) bundleItem.SkuModel.GetData<SkuDataDurationModel>().DurationSec
                };
            }

            return EmptyBuyResult.Instance;
        }
    }
}
