/*
 * Wraps the array of per-jackpot entries carried by one progress response.
 */
namespace BRITEVEX.ProgressiveJackpot.Model.Dto
{
    public class ProgressiveJackpotProgressDto
    {
        public ProgressiveJackpotDto[] jackpots;
    }
}
