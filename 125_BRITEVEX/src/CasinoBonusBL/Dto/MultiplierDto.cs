/*
 * Holds a single multiplier value, which the service reads from messaging payloads.
 */
namespace BRITEVEX.CasinoBonusBL.Dto
{
    public class MultiplierDto
    {
        public double multiplier;
    }
}
