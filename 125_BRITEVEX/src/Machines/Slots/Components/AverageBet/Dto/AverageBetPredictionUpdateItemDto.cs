/*
 * One update item: id names the value and amount holds it.
 */
namespace BRITEVEX.Machines.Slots.Components.AverageBet.Dto
{
    public class AverageBetPredictionUpdateItemDto
    {
        public string id;
        public double amount;
    }
}
