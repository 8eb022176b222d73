/*
 * Holds one wedge: its id, its color id, its additional wins and two SKU unit arrays.
 */
namespace BRITEVEX.MegaBonus.Api.Dto
{
    public class MegaBonusWedgeDto : SF.Common.Dto.IDto
    {
        public int id;
        public int colorId;
        public MegaBonusAdditionalWinDto[] additionalWins;
        public TimeBonuses.RemoteApi.Dto.GetInfo.TimeBonusesSkuUnitsDto[] skuUnits;
        public TimeBonuses.RemoteApi.Dto.GetInfo.TimeBonusesSkuUnitsDto[] totalSkuUnits;
    }
}
