/*
 * Holds one jackpot's index, prize amount, and current and maximum item counts.
 */
namespace BRITEVEX.ProgressiveJackpot.Model.Dto
{
    public class ProgressiveJackpotDto
    {
        public int index;
        public double amount;
        public int maxItemsCount;
        public int currentItemsCount;
    }
}
