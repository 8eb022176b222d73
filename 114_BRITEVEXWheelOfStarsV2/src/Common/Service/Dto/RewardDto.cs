/*
 * Wire shapes of a reward: a SKU id, an asset key and SKU data, with an optional nested mini-game
 * entry that RewardSkuData reads null-safely.
 */
using SF.Common.Model;

namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class RewardDto
    {
        public SkuId skuId;
        public SkuDataDto skuData;
        public string assetKey;
    }

    public class SkuDataDto
    {
        public int packageId;
        public string triggerType;
        public int machine;
        public double amount;
        public double baseAmount;
        public string boardId;
        public MiniGameDto game;
    }

    public class MiniGameDto
    {
        public int templateId;
        public string gameType;
    }
}
