/*
 * Builds the click-for-reward result from a play response whose info fields arrive as untyped
 * objects. Each object is turned back into JSON text with ToString and read through Newtonsoft
 * anonymous-type deserialization. Coin amount and multiplier come from the top-level info. Every
 * reward entry becomes a private Reward holding a sku id and value, and these are then summed by
 * sku id.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using BRITEVEX.MiniGameService.API.Model.Dto;

namespace BRITEVEX.HeroesMiniGames.Model.Builder
{
    public class HeroesClickForRewardMiniGameRewardModelBuilder
    {
        public HeroesClickForRewardMiniGameRewardModel Build(MiniGameServiceApiPlayDto miniGameServiceApiPlayDto)
        {
            var coinsCount = GetAmount(miniGameServiceApiPlayDto.info);
            var multiplier = GetMultiplier(miniGameServiceApiPlayDto.info);
            var rewards = new List<Reward>();
            foreach (var data in miniGameServiceApiPlayDto.rewards)
            {
                rewards.Add(GetReward(data));
            }

            // Gems sum the values of sku id 37 and total coins those of sku id 0. For example,
            // values 100.0 and 250.5 under id 0 sum to 350.5, which the cast truncates to 350.
            var gemsCount = (long) rewards.Where(r => r.skuID == 37).Select(r => r.skuValue).Sum();
            var totalCoinsCount = (long) rewards.Where(r => r.skuID == 0).Select(r => r.skuValue).Sum();

            return new HeroesClickForRewardMiniGameRewardModel
            {
                CoinsCount = coinsCount,
                GemsCount = gemsCount,
                CoinsMultiplier = multiplier,
                TotalCoinsCount = totalCoinsCount
            };
        }

        private double GetMultiplier(object info)
        {
            var reward = JsonConvert.DeserializeAnonymousType(info.ToString(), new { coinsMultiplier = 0.0 });
            return reward.coinsMultiplier;
        }

        private long GetAmount(object info)
        {
            var reward = JsonConvert.DeserializeAnonymousType(info.ToString(), new { coinsAmount = 0.0 });
            // Fractional amounts are truncated toward zero by the cast.
            return (long) reward.coinsAmount;
        }

        private Reward GetReward(RewardDto rewardDto)
        {
            var skuId = JsonConvert.DeserializeAnonymousType(rewardDto.info.ToString(), new { skuId = 0 }).skuId;
            var skuValue = JsonConvert.DeserializeAnonymousType(rewardDto.info.ToString(), new { skuValue = 0.0 }).skuValue;
            return new Reward {skuID = skuId, skuValue = skuValue};
        }

        private class Reward
        {
            public long skuID;
            public double skuValue;
        }
    }
}
