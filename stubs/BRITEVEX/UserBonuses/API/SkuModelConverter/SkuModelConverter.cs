// Stand-in for the user bonuses framework's converter (BRITEVEX.UserBonuses.API.SkuModelConverter): a bonus's granted
// goods unit as the SKU handler's model, its data typed by the SKU handler's data builder from the unit's skuData.
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.API.Dto;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;
using Newtonsoft.Json.Linq;
using SF.Common.Model;

namespace BRITEVEX.UserBonuses.API.SkuModelConverter
{
    public class SkuModelConverter : ISkuModelConverter
    {
        private readonly ISkuDataBuilder _skuDataBuilder;

        public SkuModelConverter(ISkuDataBuilder skuDataBuilder)
        {
            _skuDataBuilder = skuDataBuilder;
        }

        public SkuModel Convert(UserBonusSkuUnitDto skuUnit)
        {
            var skuId = skuUnit.skuId.ToStringSku();
            var data = JObject.FromObject(skuUnit.skuData ?? new UserBonusSkuDataDto()).ToObject<SkuDataDto>();
            return new SkuModel(skuId, _skuDataBuilder.BuildSkuData(skuId, data));
        }
    }
}
