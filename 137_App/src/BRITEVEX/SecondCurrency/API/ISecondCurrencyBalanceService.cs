using System;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SecondCurrency.API.Model;

namespace BRITEVEX.SecondCurrency.API
{
    /// <summary>
    /// The player's second-currency balances (gems and the others), as last read from the server or pushed by it.
    /// </summary>
    public interface ISecondCurrencyBalanceService
    {
        /// <summary>
        /// A balance that changed, its currency and how it changed (which decides the animation).
        /// </summary>
        event Action<double, CurrencyId, BalanceUpdateType> OnBalanceChanged;

        /// <summary>
        /// Every pushed balance, whether or not it raised OnBalanceChanged.
        /// </summary>
        event Action<SecondCurrencyInfo> SecondCurrencyChanged;

        Task RefreshBalance(BalanceUpdateType type = BalanceUpdateType.Undefined);

        double GetCurrencyBalance(CurrencyId currencyId);
    }
}
