/*
 * Wraps an array of balances; Empty is a shared instance whose array is null.
 */
namespace BRITEVEX.SecondCurrency.Model.Dto
{
    public class SecondCurrencyBalancesPackDto
    {
        public static readonly SecondCurrencyBalancesPackDto Empty = new SecondCurrencyBalancesPackDto();

        public SecondCurrencyBalanceDto[] balances;
    }
}
