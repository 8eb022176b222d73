/*
 * Cooldown response that holds only the remaining time, as a double.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Service.Dto
{
    public class CooldownDto
    {
        public double timeLeft;
    }
}
