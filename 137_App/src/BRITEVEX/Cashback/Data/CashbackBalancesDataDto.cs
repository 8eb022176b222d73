namespace BRITEVEX.Cashback.Data
{
    /// <summary>
    /// The player's cashback balances as the cashback server's balance call gives them: the regular cashback, the
    /// payback and the golden bonus.
    /// </summary>
    public class CashbackBalancesDataDto
    {
        public double regular;
        public double payback;
        public double goldenBonus;
    }
}
