/*
 * Tracks whether the purchase popup was shown this session and requests coins asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Machines.PlayOnLowBet.Service
{
    public interface IPlayOnLowBetService
    {
        bool IsPurchasePopupShownThisSession { get; }
        void PurchasePopupShown();
        Task<double> RequestCoins();
    }
}
