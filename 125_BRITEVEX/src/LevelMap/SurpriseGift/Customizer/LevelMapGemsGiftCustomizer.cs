/*
 * Switches a reward view to its "gems" state and, only when the model is a gems model, sets its
 * amount as formatted by ToCommaSeparatedString; other model types get the state alone.
 */
using Monosyne.Ext;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.SurpriseGift.Contract;

namespace BRITEVEX.LevelMap.SurpriseGift.Customizer
{
    public class LevelMapGemsGiftCustomizer : ILevelMapGiftCustomizer
    {
        private const string GemsRewardStateId = "gems";

        public void Customize(ILevelMapRewardCustomizable view, LevelMapSkuDataModelBase model)
        {
            view.SetState(GemsRewardStateId);
            var gemsRewardModel = model as LevelMapGemsSkuDataModel;
            if (gemsRewardModel != null)
            {
                var stringGems = gemsRewardModel.Amount.ToCommaSeparatedString();
                view.SetGemsAmount(stringGems);
            }
        }
    }
}
