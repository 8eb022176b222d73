// Stand-in for the framework's balance indication settings (BRITEVEX.CommonViews.BalanceAnimation.BalanceIndicationSettings):
// whether a screen plays the coins part of the balance indication. The game turns no screen off, so every screen plays it.
namespace BRITEVEX.CommonViews.BalanceAnimation
{
    public class BalanceIndicationSettings
    {
        public bool IsEnabled(BalanceIndicationScreen screen) => true;
    }
}
