/*
 * Message payload holding the average bet items, which the component reads by id.
 */
namespace BRITEVEX.Machines.Slots.Components.AverageBet.Dto
{
    public class AverageBetPredictionDto
    {
        public AverageBetPredictionUpdateItemDto[] averageBet;
    }
}
