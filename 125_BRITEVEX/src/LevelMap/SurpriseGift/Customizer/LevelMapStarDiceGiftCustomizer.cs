/*
 * Switches a reward view to its "starDice" state and, only when the model is a star-dice model,
 * passes its Duration to SetTimerText without formatting it here.
 */
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.SurpriseGift.Contract;

namespace BRITEVEX.LevelMap.SurpriseGift.Customizer
{
    public class LevelMapStarDiceGiftCustomizer : ILevelMapGiftCustomizer
    {
        private const string StarDiceRewardStateId = "starDice";

        public void Customize(ILevelMapRewardCustomizable view, LevelMapSkuDataModelBase model)
        {
            view.SetState(StarDiceRewardStateId);
            var starDiceSkuDataModel = model as LevelMapStarDiceSkuDataModel;
            if (starDiceSkuDataModel != null)
            {
                view.SetTimerText(starDiceSkuDataModel.Duration);
            }
        }
    }
}
