namespace BRITEVEX.CasinoGuard.DeluxeOffer.Model
{
    /// <summary>
    /// Plain values the presenter writes onto the popup.
    /// </summary>
    public class CasinoGuardOfferPopupModel
    {
        public readonly int Jars;
        public readonly double Cost;
        public readonly double Coins;
        public readonly double CoinsMore;

        public CasinoGuardOfferPopupModel(int jars, double cost, double coins, double coinsMore)
        {
            Jars = jars;
            Cost = cost;
            Coins = coins;
            CoinsMore = coinsMore;
        }
    }
}
