/*
 * Switches a reward view to its "coins" state and, when the model is a coins model, shows its
 * amount as text. Amounts of 1000 or more go through the shorthand formatter with arguments 4 and
 * 3, and smaller ones use plain ToString, so 999 shows as "999". Other model types get the state
 * alone.
 */
using SF.Common.Utils;
using BRITEVEX.LevelMap.Api.Model.SkuData;
using BRITEVEX.LevelMap.SurpriseGift.Contract;

namespace BRITEVEX.LevelMap.SurpriseGift.Customizer
{
    public class LevelMapCoinsGiftCustomizer : ILevelMapGiftCustomizer
    {
        private const string CoinsGiftStateId = "coins";

        public void Customize(ILevelMapRewardCustomizable view, LevelMapSkuDataModelBase model)
        {
            view.SetState(CoinsGiftStateId);
            var coinsRewardModel = model as LevelMapCoinsSkuDataModel;
            if (coinsRewardModel != null)
            {
                string stringCoins;
                if (coinsRewardModel.Amount >= 1000)
                {
                    stringCoins = coinsRewardModel.Amount.ToShorthandStringWithSmallestFractional(4, 3);
                }
                else
                {
                    stringCoins = coinsRewardModel.Amount.ToString();
                }
                view.SetCoinsAmount(stringCoins);
            }
        }
    }
}
