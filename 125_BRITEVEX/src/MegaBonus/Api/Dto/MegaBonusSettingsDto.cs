/*
 * Holds the wheel that a bonus setting contains.
 */
namespace BRITEVEX.MegaBonus.Api.Dto
{
    public class MegaBonusSettingsDto : SF.Common.Dto.IDto
    {
        public MegaBonusWheelDto wheel;
    }
}
