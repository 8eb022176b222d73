/*
 * Reward entry; the attribute makes Json.NET read it through PachinkoRewardDataConverter, which
 * picks the subtype of data from skuId.
 */
using Newtonsoft.Json;
using BRITEVEX.Pachinko.Service.Dto.Converter;
using BRITEVEX.Pachinko.Service.Dto.Rewards;

namespace BRITEVEX.Pachinko.Service.Dto
{
    [JsonConverter(typeof(PachinkoRewardDataConverter))]
    public class PachinkoRewardsDto
    {
        public int skuId;
        public bool depleted;
        public PachinkoRewardDataDto data;
    }
}
