/*
 * Declares the header balance view: a string balance, hide, show, and an animated show.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bank.View.HeaderBalance
{
    public interface IDashBankHeaderBalanceView : IPresenterView
    {
        void SetBalance(string balance);
        void Hide();
        void Show();
        void ShowWithAnimation();
    }
}
