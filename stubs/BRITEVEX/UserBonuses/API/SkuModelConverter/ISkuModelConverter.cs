// Stand-in for the user bonuses framework's converter (BRITEVEX.UserBonuses.API.SkuModelConverter): a bonus's granted
// goods unit as the SKU handler's model.
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.UserBonuses.API.SkuModelConverter
{
    public interface ISkuModelConverter
    {
        SkuModel Convert(UserBonusSkuUnitDto skuUnit);
    }
}
