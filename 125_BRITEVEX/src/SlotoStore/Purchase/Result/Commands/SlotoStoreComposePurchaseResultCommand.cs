/*
 * Turns a finished payment flow for a store tile into a buy result by choosing an injected
 * composer by SKU and handing the work to it. GemsPP tiles map to GemsLittle and every other tile
 * type maps to ChipsLittle. When no composer matches, the shared empty result is returned.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SlotoStore.Purchase.Result.Composer;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;

namespace BRITEVEX.SlotoStore.Purchase.Result.Commands
{
    public class SlotoStoreComposePurchaseResultCommand
    {
        private readonly ISlotoStorePurchaseResultComposer[] _composers;

        public SlotoStoreComposePurchaseResultCommand(ISlotoStorePurchaseResultComposer[] composers)
        {
            _composers = composers;
        }

        public BuyResultBase Execute(PaymentFlowResult paymentFlowResult, SlotoStoreTileContent tileContent)
        {
            SkuId sku = SkuId.ChipsLittle;

            if (tileContent.Type == SlotoStoreTileType.GemsPP)
            {
                sku = SkuId.GemsLittle;
            }

            // The direct cast throws InvalidCastException for any other Info type. It runs before
            // the composer lookup, so it throws even when no composer would match.
            var info = (SlotoStorePaymentPageTileInfo)tileContent.Info;

            // If several composers report the same SKU, the first one in array order is used.
            var composer = _composers.FirstOrDefault(c => c.SupportedSku == sku);

            if (composer == null)
            {
                return EmptyBuyResult.Instance;
            }
            else
            {
                return composer.Compose(paymentFlowResult, info);
            }
        }
    }
}
