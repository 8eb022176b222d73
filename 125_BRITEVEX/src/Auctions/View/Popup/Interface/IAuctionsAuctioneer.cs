/*
 * Auctioneer view: plays an awaitable animation by name, and starts and stops sounds by name.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsAuctioneer
    {
        Task PlayAuctioneerAnimation(string animation);

        void PlayAuctioneerSound(string sound);

        void StopAuctioneerSound(string sound);
    }
}
