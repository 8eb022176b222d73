/*
 * Does nothing for IPlayOnLowBetService: the popup is never reported as shown, marking it does
 * nothing, and RequestCoins completes with 0.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Machines.PlayOnLowBet.Service
{
    public class PlayOnLowServiceStub : IPlayOnLowBetService
    {
        public bool IsPurchasePopupShownThisSession => false;

        public void PurchasePopupShown()
        {
        }

        public Task<double> RequestCoins()
        {
            return Task.FromResult(0D);
        }
    }
}
