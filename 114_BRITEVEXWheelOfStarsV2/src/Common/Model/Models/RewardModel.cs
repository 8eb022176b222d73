/*
 * Builds an immutable reward from a SKU id, an asset key and a SKU data DTO, copying the DTO's
 * fields into a RewardSkuData that flattens the nested game entry.
 */
using SF.Common.Model;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;

namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models
{
    public class RewardModel
    {
        public readonly SkuId SkuId;
        public readonly RewardSkuData SkuData;
        public readonly string AssetKey;

        public RewardModel(SkuId skuId, SkuDataDto skuData, string assetKey)
        {
            AssetKey = assetKey;
            SkuId = skuId;
            // The DTO is converted right here; a null skuData makes the RewardSkuData constructor
            // throw on its first field read.
            SkuData = new RewardSkuData(skuData);
        }
    }

    public class RewardSkuData
    {
        public int PackageId;
        public string TriggerType;
        public int MachineId;
        public string BoardId;
        public double Amount;
        public double BaseAmount;
        public string GameType;
        public string GameId;

        public RewardSkuData(SkuDataDto skuDataDto)
        {
            BaseAmount = skuDataDto.baseAmount;
            PackageId = skuDataDto.packageId;
            TriggerType = skuDataDto.triggerType;
            MachineId = skuDataDto.machine;
            BoardId = skuDataDto.boardId;
            Amount = skuDataDto.amount;
            // Both game-derived fields become null when the DTO has no game entry; the template id
            // is turned into its decimal string.
            GameType = skuDataDto.game?.gameType;
            GameId = skuDataDto.game?.templateId.ToString();
        }
    }
}
