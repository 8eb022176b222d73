/*
 * Holds the coin amount to show first, the amount to count to, and the recount duration in
 * milliseconds.
 */
namespace BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter
{
    public class CasinoGuardCoinsRecountParameters
    {
        public readonly double InitialValue;
        public readonly double TargetValue;
        public readonly int AnimationTimeMs;

        public CasinoGuardCoinsRecountParameters(double initialValue, double targetValue, int animationTimeMs)
        {
            InitialValue = initialValue;
            TargetValue = targetValue;
            AnimationTimeMs = animationTimeMs;
        }
    }
}
