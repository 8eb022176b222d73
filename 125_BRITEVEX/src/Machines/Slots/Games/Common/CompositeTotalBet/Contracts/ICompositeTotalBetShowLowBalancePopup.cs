/*
 * Shows a low balance popup; the returned task lets callers await it.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts
{
    public interface ICompositeTotalBetShowLowBalancePopup
    {
        Task ShowPopup();
    }
}
