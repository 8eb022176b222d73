/*
 * Disposable service contract for the mini-game: fetching state and multipliers, spinning,
 * cancelling and resetting. It exposes purchase and ticket data, current and previous multipliers,
 * win data and a last-spin flag. PlayAvailable and PurchaseAvailable raise the availability
 * notices.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.DoubleMgap.Model;
using BRITEVEX.DoubleMgap.Model.ViewModel;

namespace BRITEVEX.DoubleMgap.Service
{
    public interface IDoubleMiniGameAfterPurchaseService : IDisposable
    {
        Task<bool> GetState();
        void Reset();
        Task<DoubleGetMultipliersResult> GetMultipliers();
        double LastPurchaseAmount { get; }
        double[] Multipliers { get; }
        double[] PreviousMultipliers { get; }
        DoubleWinViewModel DoubleWinData { get; }
        bool IsLastSpin { get; }
        void SubscribeForMessages();
        Task<DoubleSpinViewModel> Spin();
        Task<bool> Cancel();
        double SourceTransactionTicket { get; }
        long SourcePageAttributeId { get; }
        
        event Action PlayAvailable;
        event Action PurchaseAvailable;
    }
}
