using SF.Common.Model;

namespace BRITEVEX.RewardedVideos.API.Model
{
    /// <summary>
    /// One reward of a placement: the kind of goods and its data; Empty when the reward could not be read.
    /// </summary>
    public class AdRewardModel
    {
        public static readonly AdRewardModel Empty = new AdRewardModel(default(SkuId), AdRewardSkuDataModel.Empty);

        public AdRewardModel(SkuId skuId, AdRewardSkuDataModel data)
        {
            SkuId = skuId;
            Data = data;
        }

        public SkuId SkuId { get; }

        public AdRewardSkuDataModel Data { get; }
    }
}
