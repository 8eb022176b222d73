/*
 * Star and superstar totals delivered together in one update.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public interface IBatchedAmountsViewData
    {
        int StarsAmount { get; }
        int SuperstarsAmount { get; }
    }
}
