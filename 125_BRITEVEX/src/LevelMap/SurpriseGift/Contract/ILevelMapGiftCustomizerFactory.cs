/*
 * Returns the gift customizer for a LevelMapSkuId; that customizer then applies SKU data to a
 * reward view.
 */
using BRITEVEX.InApp;
using BRITEVEX.InApp.DynamicStore.SkuModel;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.SurpriseGift.Customizer;

namespace BRITEVEX.LevelMap.SurpriseGift.Contract
{
    public interface ILevelMapGiftCustomizerFactory
    {
        ILevelMapGiftCustomizer GetGiftCustomizer(LevelMapSkuId skuId);
    }
}
