/*
 * Premium-draw settings: passes its own minimum vertical speed divisor and a radius coefficient of
 * -0.9 to the base.
 */
namespace BRITEVEX.LottoBonus.Animation
{
    public class LottoPremiumAnimatorConfiguration : AnimatorConfiguration
    {
        private const float MinSpeedYInternal = -192.1053f;
        private const float CoefficientForRInternal = -0.9f;

        public LottoPremiumAnimatorConfiguration(float width) : base(width, MinSpeedYInternal, CoefficientForRInternal)
        {
        }
    }
}
