/*
 * Immutable pair of stars and superstars amounts, fixed at construction and exposed through
 * IBatchedAmountsViewData.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public class BatchedAmountsViewData : IBatchedAmountsViewData
    {
        public int StarsAmount { get; }

        public int SuperstarsAmount { get; }

        public BatchedAmountsViewData(int starsAmount, int superstarsAmount)
        {
            StarsAmount = starsAmount;
            SuperstarsAmount = superstarsAmount;
        }
    }
}
