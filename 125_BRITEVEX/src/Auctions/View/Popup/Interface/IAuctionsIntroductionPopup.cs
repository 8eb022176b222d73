/*
 * Intro popup with an Opened event, an awaitable Show and an immediate Hide.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsIntroductionPopup : IPresenterView
    {
        event Action Opened;

        Task Show();

        void Hide();
    }
}
