/*
 * Builds an AdRewardModel from a reward DTO by picking the first SKU data builder whose CanConvert
 * accepts the DTO's SKU id and letting it build the data. A null DTO, no matching builder, or
 * Empty data from the builder each give AdRewardModel.Empty with an error log.
 */
using System.Linq;
using SF.Common.Model;
using BRITEVEX.RewardedVideos.Api.Dto;
using BRITEVEX.RewardedVideos.API;
using BRITEVEX.RewardedVideos.API.Model;
using XLog;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdRewardInfoModelBuilder
    {
        AdRewardModel Build(AdRewardInfoDto dto);
    }
}

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public class AdRewardInfoModelBuilder : IAdRewardInfoModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdRewardInfoModelBuilder");

        /// <summary>
        /// Order matters: when more than one builder accepts a SKU, the one earlier in the array
        /// wins.
        /// </summary>
        private readonly IAdRewardDataModelBuilder[] _skuDataModelBuilders;

        public AdRewardInfoModelBuilder(IAdRewardDataModelBuilder[] skuDataModelBuilders)
        {
            _skuDataModelBuilders = skuDataModelBuilders;
        }

        public AdRewardModel Build(AdRewardInfoDto dto)
        {
            if (dto == null)
            {
                Log.Error($"AdRewardInfoDto is Null!");
                return AdRewardModel.Empty;
            }

            // The raw id is cast to SkuId with no range check; an unknown value simply matches no
            // builder and ends as Empty.
            var skuId = (SkuId) dto.skuId;
            var skuDataBuilder = _skuDataModelBuilders.FirstOrDefault(builder => builder.CanConvert(skuId));
            var skuData = skuDataBuilder != null ? skuDataBuilder.Build(dto.data) : AdRewardSkuDataModel.Empty;

            if (skuData == AdRewardSkuDataModel.Empty)
            {
                Log.Error($"reward data is Empty for {dto.skuId} SkuId");
                return AdRewardModel.Empty;
            }

            return new AdRewardModel(skuId, skuData);
        }
    }
}
