/*
 * Sets up the payment page tile builder for coins: it handles CoinsPP tiles, draws options from
 * the first unused ChipBundle payment page, and supplies CoinsSku1ID as its main SKU.
 */
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using SF.Common.Model;

namespace BRITEVEX.SlotoStore.ViewModel.Builder.Tiles
{
    public class SlotoStoreCoinsPPTilesBuilder : SlotoStorePaymentPageTilesBuilder
    {
        public override SlotoStoreTileType SupportedType => SlotoStoreTileType.CoinsPP;
        
        protected override PaymentPageType PaymentPageType => PaymentPageType.ChipBundle;
        
        protected override SkuId MainSkuId => SkuId.CoinsSku1ID;
            
        public SlotoStoreCoinsPPTilesBuilder(ISlotoStoreConfigurationConverter configurationConverter) : base(configurationConverter)
        {
        }
    }
}
