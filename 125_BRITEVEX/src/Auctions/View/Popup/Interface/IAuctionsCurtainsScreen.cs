/*
 * Curtains screen: sets the estimated coin value, plays three awaitable sounds, shows and hides
 * itself awaitably, and has a promoted state whose hiding is also awaitable.
 */
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsCurtainsScreen : IPresenterView
    {
        void SetEstimatedValue(double coins);

        Task PlayStartingSound();

        Task PlayReadySetAuctionSound();

        Task PlayFinishSound();

        Task Show();

        Task Hide();
        
        void ShowPromoted();

        Task HidePromoted();
    }
}
