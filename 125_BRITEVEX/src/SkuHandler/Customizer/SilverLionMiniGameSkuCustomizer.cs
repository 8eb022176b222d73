/*
 * Chooses the hero mini-game icon for SKU "200002" from the model's HeroId. Ids 1 and 2 map to
 * dedicated icon states, and any other id falls back to the base "default" state. The text stays
 * empty from the base class.
 */
using System.Collections.Generic;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Customizer;
using BRITEVEX.SkuHandler.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class SilverLionMiniGameSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200002";
        protected override string SkuStateName => "default";

        /// <summary>
        /// Keys are HeroId values; for example, HeroId 2 selects "WolfMinigame".
        /// </summary>
        private readonly Dictionary<int, string> _heroesNames = new Dictionary<int, string>
        {
            {1, "LionMinigame"},
            {2, "WolfMinigame"}
        };

        public override void CustomizeIcon(SkuModel skuModel, ISkuIconView skuIconView)
        {
            var heroId = skuModel.GetData<SkuDataHeroMiniGameModel>().HeroId;
            if (_heroesNames.TryGetValue(heroId, out var iconName))
            {
                skuIconView.SetSkuIcon(iconName);
            }
            else
            {
                base.CustomizeIcon(skuModel, skuIconView);
            }
        }
    }
}
