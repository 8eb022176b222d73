using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.API.Model
{
    /// <summary>
    /// A currency's balance as the server pushed it.
    /// </summary>
    public class SecondCurrencyInfo
    {
        public CurrencyId CurrencyId { get; }
        public double Balance { get; }

        public SecondCurrencyInfo(CurrencyId currencyId, double balance)
        {
            CurrencyId = currencyId;
            Balance = balance;
        }
    }
}
