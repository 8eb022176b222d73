/*
 * Mini-game customizer for SKU "74". A WildCard mini-game gets its own "WildCard" icon state, and
 * every other MiniGameType falls back to the base class with the "default" state. The text stays
 * empty because CustomizeText is not overridden.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class MiniGameSkuCustomizer : SimpleSkuCustomizer
    {
        private const string WildCardStateName = "WildCard";
        public override string SupportedSku => "74";
        protected override string SkuStateName => "default";

        public override void CustomizeIcon(SkuModel skuModel, View.ISkuIconView skuIconView)
        {
            if (skuModel.GetData<SkuDataMiniGameModel>().Type == MiniGameType.WildCard)
            {
                skuIconView.SetSkuIcon(WildCardStateName);
            }
            else
            {
                base.CustomizeIcon(skuModel, skuIconView);
            }
        }
    }
}
