/*
 * Switches a reward view to its "cards" state; the model is not read, so no amount or timer text
 * is set.
 */
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.SurpriseGift.Contract;

namespace BRITEVEX.LevelMap.SurpriseGift.Customizer
{
    public class LevelMapEvteriaCardsGiftCustomizer : ILevelMapGiftCustomizer
    {
        private const string EvteriaCardsRewardStateId = "cards";

        public void Customize(ILevelMapRewardCustomizable view, LevelMapSkuDataModelBase model)
        {
            view.SetState(EvteriaCardsRewardStateId);
        }
    }
}
