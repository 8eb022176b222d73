/*
 * Shows a coin win: a positive amount goes to the view's SetCoins, while zero or a negative amount
 * hides the amount view instead.
 */
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.Presenter
{
    public class DoorsGameCoinsWinPresenter : PresenterBase<IDoorsGameCoinsWinView>
    {
        public DoorsGameCoinsWinPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetCoins(double coinsAmount)
        {
            if (coinsAmount > 0)
            {
                View.SetCoins(coinsAmount);
                return;
            }

            View.HideCoinsAmountView();
        }
    }
}
