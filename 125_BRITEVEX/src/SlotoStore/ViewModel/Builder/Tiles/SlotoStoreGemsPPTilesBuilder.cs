/*
 * Sets up the payment page tile builder for gems: it handles GemsPP tiles, draws options from the
 * first unused GemBundle payment page, and supplies GemsSku1ID as its main SKU.
 */
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using SF.Common.Model;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Tiles
{
    public class SlotoStoreGemsPPTilesBuilder : SlotoStorePaymentPageTilesBuilder
    {
        public override SlotoStoreTileType SupportedType => SlotoStoreTileType.GemsPP;
        
        protected override PaymentPageType PaymentPageType => PaymentPageType.GemBundle;
        
        protected override SkuId MainSkuId => SkuId.GemsSku1ID;
        
        public SlotoStoreGemsPPTilesBuilder(ISlotoStoreConfigurationConverter configurationConverter) : base(configurationConverter)
        {
        }
    }
}
