using BRITEVEX.Cashback.Data;

namespace BRITEVEX.Cashback.Model.Dto
{
    /// <summary>
    /// The cashback server's answer to users/v2/balance: the player's balances (null when it has none).
    /// </summary>
    public class CashbackDataDto
    {
        public CashbackBalancesDataDto balances;
    }
}
