/*
 * Declares a bank collect popup that shows, hides, takes a coin string, and reports opening and
 * the start of closing.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bank.View.Collect
{
    public interface IDashesBankCollectPopup : IPresenterView
    {
        event Action Opened;
        event Action StartClosing;
        void Show();
        void Hide();
        void SetCoinsAmount(string amount);
    }
}
