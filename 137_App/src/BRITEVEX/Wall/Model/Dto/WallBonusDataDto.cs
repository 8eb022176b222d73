// The bonus of a bonus post: its id, until when it can be collected (server time) and its SKU units.
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.Wall.Model.Dto
{
    public class WallBonusDataDto
    {
        public string bonusId;
        public long activeToTs;
        public UserBonusSkuUnitDto[] skuUnits;
    }
}
