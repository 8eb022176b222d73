namespace BRITEVEX.PickGame.API.Model.Rewards
{
    /// <summary>One of a board's progressive jackpots: its index and its amount.</summary>
    public class PickGameJackpotModel
    {
        public PickGameJackpotModel(int index, double amount)
        {
            Index = index;
            Amount = amount;
        }

        public int Index { get; }

        public double Amount { get; }
    }
}
