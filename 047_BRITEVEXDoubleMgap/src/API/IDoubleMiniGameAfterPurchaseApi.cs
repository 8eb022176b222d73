/*
 * Async contract for the mini-game server calls: state, multipliers, spin and purchase
 * cancellation, with ids passed as doubles.
 */
using System.Threading.Tasks;
using BRITEVEX.DoubleMgap.Model;

namespace BRITEVEX.DoubleMgap.API
{
    public interface IDoubleMiniGameAfterPurchaseApi
    {
        Task<DoubleGetStateResult> GetState(double miniGameId);
        Task<DoubleGetMultipliersResult> GetMultipliers();
        Task<DoubleSpinResult> Spin(double miniGameId);
        Task CancelPurchase(double sourceTransactionTicket);
    }
}
