/*
 * Cash-or-smash offer view: shows a coin amount and one of four named characters.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsCashOrSmashOffer : IPresenterView
    {
        void SetCoinsAmount(double coins);

        void ShowBigDaddy();

        void ShowIvan();

        void ShowVika();

        void ShowZeev();
    }
}
