/*
 * Holds the array of wedges that make up a wheel.
 */
namespace BRITEVEX.MegaBonus.Api.Dto
{
    public class MegaBonusWheelDto : SF.Common.Dto.IDto
    {
        public MegaBonusWedgeDto[] wedges;
    }
}
