/*
 * Free-draw settings: passes its own minimum vertical speed divisor and a radius coefficient of
 * -0.6 to the base.
 */
namespace BRITEVEX.LottoBonus.Animation
{
    public class LottoFreeAnimatorConfiguration : AnimatorConfiguration
    {
        private const float MinSpeedYInternal = -179.1221f;
        private const float CoefficientForRInternal = -0.6f;

        public LottoFreeAnimatorConfiguration(float width) : base(width, MinSpeedYInternal, CoefficientForRInternal)
        {
        }
    }
}
