/*
 * Declares the builder contract used by AdRewardInfoModelBuilder (a SKU check plus Build) and a
 * simpler Build-only contract with a default implementation. That implementation returns Empty for
 * a null DTO and otherwise a new base AdRewardSkuDataModel that carries none of the DTO's content.
 */
using SF.Common.Model;
using BRITEVEX.RewardedVideos.Api.Dto;
using BRITEVEX.RewardedVideos.API.Model;
using XLog;

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdRewardDataModelBuilder
    {
        /// <summary>
        /// AdRewardInfoModelBuilder calls Build only on the first builder whose CanConvert returns
        /// true for the reward's SKU.
        /// </summary>
        bool CanConvert(SkuId sku);
        AdRewardSkuDataModel Build(AdRewardSkuDataDto adRewardSkuData);
    }
}

namespace BRITEVEX.RewardedVideos.Model.Builder
{
    public interface IAdRewardSkuDataModelBuilder
    {
        AdRewardSkuDataModel Build(AdRewardSkuDataDto dto);
    }

    public class AdRewardSkuDataModelBuilder : IAdRewardSkuDataModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdRewardSkuDataModelBuilder");

        public AdRewardSkuDataModel Build(AdRewardSkuDataDto dto)
        {
            if (dto == null)
            {
                Log.Error($"AdRewardDataDto is Null!");
                return AdRewardSkuDataModel.Empty;
            }

            // Any non-null DTO, whatever its type, gives a plain base model.
            return new AdRewardSkuDataModel();
        }
    }
}
