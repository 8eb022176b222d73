/*
 * Immutable counts of stars and superstars lost and needed, plus an archive flag that defaults to
 * false. The constructor takes the superstars lost count before the needed count, the reverse of
 * the stars order, so callers must match that parameter order.
 */
namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public class TooltipViewData
    {
        public int StarsLostCount { get; }
        public int StarsNeededCount { get; }
        public int SuperStarsNeededCount { get; }
        public int SuperStarsLostCount { get; }
        public bool IsArchive { get; }

        public TooltipViewData(int starsLostCount, int starsNeededCount, int superStarsLostCount, int superStarsNeededCount, bool isArchive = false)
        {
            StarsLostCount = starsLostCount;
            StarsNeededCount = starsNeededCount;
            SuperStarsNeededCount = superStarsNeededCount;
            SuperStarsLostCount = superStarsLostCount;
            IsArchive = isArchive;
        }
    }
}
