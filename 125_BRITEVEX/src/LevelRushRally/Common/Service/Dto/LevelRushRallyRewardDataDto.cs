/*
 * Holds a reward's SKU id plus its unparsed data, and the attribute makes Json.NET read it through
 * LevelRushRallyRewardDtoConverter.
 */
using Newtonsoft.Json;

namespace BRITEVEX.LevelRushRally.Common.Service.Dto
{
    [JsonConverter(typeof(LevelRushRallyRewardDtoConverter))]
    public class LevelRushRallyRewardDataDto
    {
        public int skuId;
        public object rawData;
    }
}
