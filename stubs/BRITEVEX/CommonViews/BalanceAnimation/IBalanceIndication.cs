// Stand-in for the framework's balance indication contract (BRITEVEX.CommonViews.BalanceAnimation.IBalanceIndication):
// the steps a reward popup lends the balance indication animator, which runs them in turn.
namespace BRITEVEX.CommonViews.BalanceAnimation
{
    public interface IBalanceIndication
    {
        void FadeOutAction();

        void MoneyAnim();

        void PlayCoinsSound();

        void DisableButtons();

        void CloseWithResult();

        BalanceIndicationConfiguration GetBalanceIndicationConfiguration();
    }
}
