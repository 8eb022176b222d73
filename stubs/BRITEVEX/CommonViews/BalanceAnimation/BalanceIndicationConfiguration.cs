// Stand-in for the framework's balance indication timing (BRITEVEX.CommonViews.BalanceAnimation.BalanceIndicationConfiguration),
// in milliseconds: the whole animation, when in it the balance starts to count, how long it counts and the fade-out.
namespace BRITEVEX.CommonViews.BalanceAnimation
{
    public class BalanceIndicationConfiguration
    {
        public bool IsAnimEnabled { get; set; } = true;

        public int AnimCommonDuration { get; set; } = 2000;

        public int StartBalanceUpdateTime { get; set; } = 500;

        public int BalanceAnimDuration { get; set; } = 1500;

        public int FadeOutDuration { get; set; } = 300;
    }
}
