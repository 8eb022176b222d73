/*
 * Holds the fixed numbers of the saga jackpot wheel: wedge sizes and counts per circle, animation
 * timings, jackpot and circle indices, and prize pool ticker intervals. Static helpers map a
 * circle index to its wedge angular size or wedge count, and turn a wedge index into an absolute
 * angle on the wheel; the validator reads the counts. An instance wraps a feature provider to
 * report whether the feature is switched on.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.SagaJackpot
{
    public class SagaJackpotConfiguration {
        public const float TiltDuration = 0f;

        public const float TiltsAmount = 0f;

        /// <summary>
        /// Each size times its wheel's wedge count fills a full circle: 22.5 × 16, 30 × 12 and 45 ×
        /// 8 all give 360 degrees.
        /// </summary>
        public const float FirstWheelWedgeAngularSize = 22.5f;

        public const float SecondWheelWedgeAngularSize = 30f;

        public const float ThirdWheelWedgeAngularSize = 45f;

        public const float FullCircleDegrees = 360f;

        public const int CompleteAnimationDuration = 1800;

        public const int ThirdGlowWedgeAnimationDuration = 450;

        public const int CircleGlowAnimationDuration = 1500;

        public const int FirstCircleRotationDuration = 8000;

        public const int SecondCircleRotationDuration = 9000;

        public const int ThirdCircleRotationDuration = 10000;
        
        public const int AccelerationDuration = 2000;

        public const int BrakingDuration = 3000;
        
        public const int SecondCircleRotationDelay = 600;

        public const int ThirdCircleRotationDelay = 400;

        public const int FirstCircleRotationsCount = 1;

        public const int SecondCircleRotationsCount = 2;

        public const int ThirdCircleRotationsCount = 3;
        
        /// <summary>
        /// The validator requires exactly this many circles, indexed 0 to 3 by the circle index
        /// constants below.
        /// </summary>
        public const int SupportedCirclesAmountOnWheel = 4;

        public const int SupportedPrizePoolsAmount = 3;

        public const float TiltIntensity = 0.5f;

        public const int FirstCircleIndex = 0;

        public const int SecondCircleIndex = 1;

        public const int ThirdCircleIndex = 2;

        public const int FourthCircleIndex = 3;

        public const string SagaJackpotName = "SAGA_JP";

        /// <summary>
        /// Per-circle wedge counts, looked up by GetWedgesAmountForWheel and compared by the
        /// validator against each circle's wedge array length.
        /// </summary>
        public const int SupportedWedgesAmountOnFirstWheel = 16;

        public const int SupportedWedgesAmountOnSecondWheel = 12;

        public const int SupportedWedgesAmountOnThirdWheel = 8;

        public const int SupportedWedgesAmountOnFourthWheel = 1;

        public const int MinorJackpotIndex = 0;

        public const int MajorJackpotIndex = 1;

        public const int GrandJackpotIndex = 2;

        /// <summary>
        /// Backs AllJackpots and lists the three jackpot indices in ascending order.
        /// </summary>
        private static readonly int[] _allJackpots = { MinorJackpotIndex, MajorJackpotIndex, GrandJackpotIndex };

        public static int RoundingValue = 1000;

        public const int PrizePoolTickerEstimatedUpdateInterval = 60000;

        public const float PrizePoolTickerSeriesBase = 0.5f;

        public const float PrizePoolTickerInitialCoefficient = 0.9f;

        public const int PrizePoolTickerRefreshInterval = 200;

        public const int GradualIncreaseInterval = 54000;

        public const int PrizePoolForcedFetchInterval = 150000;

        public const int FirstWedgeIndex = 0;
        
        /// <summary>
        /// Shifts angles in GetAbsoluteWedgeAngle so that wedge 0 lands at 270 degrees minus half a
        /// wedge rather than near 0.
        /// </summary>
        private const int StopPointOffset = 270;

        private readonly IFeatureProvider _featureProvider;
        /// <summary>
        /// Queried from the feature provider on each read, not cached.
        /// </summary>
        public bool IsFeatureEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.SagaJackpot);

        public SagaJackpotConfiguration(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// The fourth circle and any unknown index give 0, so wedge angles computed for them reduce
        /// to the stop point offset.
        /// </summary>
        public static float GetWheelWedgeAngularSize(int circleId)
        {
            switch (circleId)
            {
                case FirstCircleIndex: return FirstWheelWedgeAngularSize;
                case SecondCircleIndex: return SecondWheelWedgeAngularSize;
                case ThirdCircleIndex: return ThirdWheelWedgeAngularSize;
                default: return 0;
            }
        }

        /// <summary>
        /// Places the wedge's centre by subtracting the offset-shifted start of the wedge and then
        /// half a wedge. On the first circle, wedge 0 gives (360 + 270 − 11.25) % 360 = 258.75 and
        /// wedge 1 gives 236.25, so each wedge sits one size lower. For circle 3 the size is 0 and
        /// the result is 270.
        /// </summary>
        public static float GetAbsoluteWedgeAngle(int circleId, int wedgeId)
        {
            float wheelWedgeAngularSize = GetWheelWedgeAngularSize(circleId);
            return (FullCircleDegrees - (wedgeId * wheelWedgeAngularSize - StopPointOffset) - wheelWedgeAngularSize/2) % FullCircleDegrees;
        }

        /// <summary>
        /// Unlike GetWheelWedgeAngularSize, this also covers the fourth circle, which has one
        /// wedge; other indices give 0.
        /// </summary>
        public static int GetWedgesAmountForWheel(int wheelId)
        {
            switch (wheelId)
            {
                case FirstCircleIndex: return SupportedWedgesAmountOnFirstWheel;
                case SecondCircleIndex: return SupportedWedgesAmountOnSecondWheel;
                case ThirdCircleIndex: return SupportedWedgesAmountOnThirdWheel;
                case FourthCircleIndex: return SupportedWedgesAmountOnFourthWheel;
                default: return 0;
            }
        }

        /// <summary>
        /// Returns the same array instance on each read.
        /// </summary>
        public static int[] AllJackpots => _allJackpots;
    }
}
