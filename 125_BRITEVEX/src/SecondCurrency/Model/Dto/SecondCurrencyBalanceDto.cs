/*
 * Pairs one currency id with its balance value.
 */
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.Model.Dto
{
    public class SecondCurrencyBalanceDto
    {
        public CurrencyId currencyId;
        public double balance;
    }
}
