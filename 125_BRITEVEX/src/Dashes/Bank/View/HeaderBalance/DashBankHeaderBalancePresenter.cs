/*
 * Shows the bank's coin balance in the header only while the bank is unlocked, as "^" followed by
 * the comma-separated coins, and can start the bank's opening animation.
 */
using Monosyne.Ext;
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bank.View.HeaderBalance
{
    public class DashBankHeaderBalancePresenter : PresenterBase<IDashBankHeaderBalanceView>
    {
        private const string CoinChar = "^";

        public DashBankHeaderBalancePresenter(PresenterParameters parameters) : base(parameters)
        {

        }

        public void SetData(DashesBankModel bankModel)
        {
            // A locked bank hides the view and skips the balance write, so the old text stays.
            if (!bankModel.IsUnlocked)
            {
                View.Hide();
                return;
            }
            View.Show();
            View.SetBalance(CoinChar + bankModel.Coins.ToCommaSeparatedString());
        }

        public void ShowBankOpenAnimation()
        {
            View.ShowWithAnimation();
        }
    }
}
