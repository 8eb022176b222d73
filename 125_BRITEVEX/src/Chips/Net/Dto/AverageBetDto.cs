/*
 * Holds an average bet value in a public double field.
 */
namespace BRITEVEX.Chips.Net.Dto
{
    public class AverageBetDto
    {
        public double averageBet;
    }
}
