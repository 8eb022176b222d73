// Written from the program's callers: goods of a time bonus as the server sends them
// (BRITEVEX.TimeBonuses.RemoteApi.Dto.GetInfo): skuId and skuData (its amount).
using BRITEVEX.UserBonuses.API.Model.Dto;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SF.Common.Model;

namespace BRITEVEX.TimeBonuses.RemoteApi.Dto.GetInfo
{
    public class TimeBonusesSkuUnitsDto : SF.Common.Dto.IDto
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public SkuId skuId;
        public UserBonusSkuDataDto skuData;
    }
}
