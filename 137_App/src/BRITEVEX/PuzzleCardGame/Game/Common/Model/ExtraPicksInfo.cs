namespace BRITEVEX.PuzzleCardGame.Game.Common.Model
{
    /// <summary>
    /// The extra picks the payment page sells: how many, their price (-1 when the page could not be read) and the
    /// price they had before.
    /// </summary>
    public class ExtraPicksInfo
    {
        public ExtraPicksInfo(int picksCount, double picksPrice, double picksOldPrice)
        {
            PicksCount = picksCount;
            PicksPrice = picksPrice;
            PicksOldPrice = picksOldPrice;
        }

        public int PicksCount { get; }
        public double PicksPrice { get; }
        public double PicksOldPrice { get; }
    }
}
