/*
 * Forwards a gem amount unchanged to its view; nothing here checks or formats it, so zero or
 * negative values reach the view as they are.
 */
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.Presenter
{
    public class DoorsGameGemsWinPresenter : PresenterBase<IDoorsGameGemsWinView>
    {
        public DoorsGameGemsWinPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetAmount(double amount)
        {
            View.SetAmount(amount);
        }
    }
}
