/*
 * Switches a reward view to its "turbo" state; the model is not read, so nothing else on the view
 * is changed.
 */
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.SurpriseGift.Contract;

namespace BRITEVEX.LevelMap.SurpriseGift.Customizer
{
    public class LevelMapTurboBusterGiftCustomizer : ILevelMapGiftCustomizer
    {
        private const string TurboRewardStateId = "turbo";

        public void Customize(ILevelMapRewardCustomizable view, LevelMapSkuDataModelBase model)
        {
            view.SetState(TurboRewardStateId);
        }
    }
}
