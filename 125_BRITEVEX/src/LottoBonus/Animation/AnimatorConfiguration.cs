/*
 * Holds the tuning values that AnimatingBall reads. Every speed and the gravity value is the given
 * width divided by a fixed constant, so the motion keeps its proportions across widths. Subclasses
 * supply the minimum vertical speed divisor and the radius coefficient.
 */
namespace BRITEVEX.LottoBonus.Animation
{
    public abstract class AnimatorConfiguration
    {
        private const float StartSpeedYInternal = 514.976f;
        private const float MaxSpeedYInternal = -686.6347f;
        private const float SlowSpeedYInternal = 588.544f;
        private const float MinSpeedXInternal = -686.6347f;
        private const float MaxSpeedXInternal = 686.6347f;
        private const float GInternal = 105097.14f;

        /// <summary>
        /// These three fixed coefficients and CoefficientForR multiply the ball radius in
        /// AnimatingBall's constructor to shift the circle centre, its radius and the floor.
        /// </summary>
        public readonly float CoefficientForX = 0.05f;
        public readonly float CoefficientForY = 0.8f;
        public readonly float CoefficientForR;
        public readonly float CoefficientForDownY = -0.7f;
        public readonly float StartSpeedY;
        public readonly float MaxSpeedY;
        public readonly float MinSpeedY;
        public readonly float SlowSpeedY;
        public readonly float MinSpeedX;
        public readonly float MaxSpeedX;
        public readonly float G;

        /// <summary>
        /// Example with width 1000: StartSpeedY ≈ 1000 / 514.976 ≈ 1.94 and G ≈ 1000 / 105097.14 ≈
        /// 0.0095. A width of zero makes every scaled value zero.
        /// </summary>
        protected AnimatorConfiguration(float width, float minSpeedY, float coefficientForR)
        {
            CoefficientForR = coefficientForR;
            StartSpeedY = width/StartSpeedYInternal;
            MaxSpeedY = width/MaxSpeedYInternal;
            MinSpeedY = width/minSpeedY;
            SlowSpeedY = width/SlowSpeedYInternal;
            MaxSpeedX = width / MaxSpeedYInternal;
            MinSpeedX = width/MaxSpeedXInternal;
            G = width/GInternal;
        }
    }
}
