/*
 * Condenses a regular-bonus model into the store's bonus view: seconds to the next bonus, total
 * coin reward, and a cooldown flag.
 */
using SF.Common.Model;
using BRITEVEX.RegularBonus.API.Model;

namespace BRITEVEX.SlotoStore.Service.StoreBonus.Model.Builder
{
    public class SlotoStoreStoreBonusModelBuilder : ISlotoStoreStoreBonusModelBuilder
    {
        public SlotoStoreStoreBonusModel Build(RegularBonusModel storeBonus, bool isActive)
        {
            if (storeBonus == RegularBonusModel.Empty)
            {
                return SlotoStoreStoreBonusModel.Empty;
            }

            var timeToNextBonus = 0d;
            // Any time not above double.Epsilon, including zero or negative values, is reported as
            // 0.
            if (storeBonus.TimeToNextBonusInSec > double.Epsilon)
            {
                timeToNextBonus = storeBonus.TimeToNextBonusInSec;
            }

            var rewardCoinsAmount = 0d;
            // Only coin units count, and several are summed; units of 100 and 50 coins give 150.
            foreach (var regularBonusSkuModel in storeBonus.SkuUnits)
            {
                if (regularBonusSkuModel.SkuId == SkuId.Coins)
                {
                    rewardCoinsAmount += regularBonusSkuModel.SkuData.Amount;
                }
            }

            // The cooldown flag is the inverse of isActive.
            return new SlotoStoreStoreBonusModel(timeToNextBonus, rewardCoinsAmount, !isActive);
        }
    }
}
