namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// What a combination pays.
    /// </summary>
    public class BingoReward
    {
        public BingoReward(double coins)
        {
            Coins = coins;
        }

        public double Coins { get; }
    }
}
