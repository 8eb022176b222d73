/*
 * One reward entry; the attribute sends deserialization through AdRewardSkuDataConverter, which
 * picks the data subtype from skuId.
 */
using Newtonsoft.Json;

namespace BRITEVEX.RewardedVideos.Api.Dto
{
    [JsonConverter(typeof(AdRewardSkuDataConverter))]
    public class AdRewardInfoDto
    {
        public int skuId;
        public AdRewardSkuDataDto data;
    }
}
