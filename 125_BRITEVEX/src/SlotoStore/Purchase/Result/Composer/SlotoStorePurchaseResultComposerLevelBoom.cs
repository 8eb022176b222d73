/*
 * Builds the LevelBoom buy result from the tile's BoosterShot bundle item, taking its duration as
 * the time to finish. A tile without that item yields the shared empty result.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Composer
{
    public class SlotoStorePurchaseResultComposerLevelBoom : SlotoStorePurchaseResultComposerBase
    {
        public override SkuId SupportedSku => SkuId.BoosterShot;

        protected override BuyResultBase GetSkuResult(SlotoStorePaymentPageTileInfo info)
        {
            var bundleItem = info.Bundle.FirstOrDefault(bundleItem => bundleItem.SkuModel.SkuId == SkuId.BoosterShot.ToStringSku());

            if (bundleItem != null)
            {
                // DurationSec is read from a SkuDataDurationModel with no null check and is
                // explicitly cast to int for TimeToFinish.
                return new BuyLevelBoomResult
                {
                    TimeToFinish = (int)bundleItem.SkuModel.GetData<SkuDataDurationModel>().DurationSec
                };
            }

            return EmptyBuyResult.Instance;
        }
    }
}
