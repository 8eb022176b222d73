/*
 * Balance view that raises a click event, sets a balance asynchronously along with its update
 * type, shows an unknown balance and hides the indication.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.SecondCurrency.Interface
{
    public interface ISecondCurrencyBalanceView
    {
        event Action BalanceClick;

        Task SetBalance(double updatedBalance, BalanceUpdateType type);

        void SetUnknownBalance();

        void HideIndication();
    }
}
