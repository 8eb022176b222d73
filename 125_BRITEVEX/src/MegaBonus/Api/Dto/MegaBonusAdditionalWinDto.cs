/*
 * Holds one additional win with its multiplier, type string and single SKU unit.
 */
namespace BRITEVEX.MegaBonus.Api.Dto
{
    public class MegaBonusAdditionalWinDto : SF.Common.Dto.IDto
    {
        public double multiplier;
        public TimeBonuses.RemoteApi.Dto.GetInfo.TimeBonusesSkuUnitsDto skuUnit;
        public string type;
    }
}
