/*
 * Builds coin reward data for the Coins SKU: the DTO is cast to the coins type and must be
 * non-null and have a non-negative amount, otherwise AdRewardSkuDataModel.Empty is returned.
 */
using SF.Common.Model;
using BRITEVEX.RewardedVideos.Api.Dto;
using BRITEVEX.RewardedVideos.API.Model;
using XLog;

namespace BRITEVEX.RewardedVideos.Model.Builder.AdRewardData
{
    public class AdRewardCoinsDataModelBuilder : IAdRewardDataModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdRewardCoinsDataModelBuilder");

        public bool CanConvert(SkuId sku)
        {
            return sku == SkuId.Coins;
        }

        public AdRewardSkuDataModel Build(AdRewardSkuDataDto adRewardSkuData)
        {
            // The as-cast gives null for a DTO of another type, so Validate's null check catches a
            // wrong type too.
            var dto = adRewardSkuData as AdRewardCoinsDataDto;

            if (!Validate(dto))
            {
                return AdRewardSkuDataModel.Empty;
            }

            return new AdRewardCoinsDataModel(dto.amount);
        }

        private static bool Validate(AdRewardCoinsDataDto coinsData)
        {
            if (coinsData == null)
            {
                Log.Error($"AdRewardCoinsDataDto is null or wrong type!");
                return false;
            }

            // Zero passes; only negative amounts are rejected.
            if (coinsData.amount < 0)
            {
                Log.Error($"AdRewardCoinsDataDto.amount has negative value!");
                return false;
            }

            return true;
        }
    }
}
