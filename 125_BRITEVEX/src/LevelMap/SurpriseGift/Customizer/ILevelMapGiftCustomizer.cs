/*
 * Applies SKU data to a reward view, receiving the model as its base type
 * LevelMapSkuDataModelBase.
 */
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.SurpriseGift.Contract;

namespace BRITEVEX.LevelMap.SurpriseGift.Customizer
{
    public interface ILevelMapGiftCustomizer
    {
        void Customize(ILevelMapRewardCustomizable view, LevelMapSkuDataModelBase model);
    }
}
