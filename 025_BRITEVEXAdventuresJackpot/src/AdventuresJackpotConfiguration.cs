/*
 * Holds the fixed numbers of the four-circle jackpot wheel and its panel, and turns a circle and
 * wedge index into the wheel angle that brings that wedge to the stop point. The wheel animator
 * and mini-game presenter read the timing, turn-count and wedge-size constants. The validator
 * checks incoming models against the wedge counts, and the panel presenter iterates AllJackpots.
 * The only instance state is the feature provider behind IsFeatureEnabled; everything else is
 * static.
 */
namespace BRITEVEX.AdventuresJackpot
{
    using BRITEVEX.Segmentation.API;

    public class AdventuresJackpotConfiguration
    {
        /// <summary>
        /// With TiltDuration and TiltsAmount both 0, the animator's tilt phase has a total length
        /// of 0 and ends on its first frame.
        /// </summary>
        public const float TiltDuration = 0;
        /// <summary>
        /// Each wedge size times its circle's wedge count fills the circle: 22.5 × 16, 30 × 12 and
        /// 45 × 8 all give 360.
        /// </summary>
        public const float FirstWheelWedgeAngularSize = 22.5f;
        public const float SecondWheelWedgeAngularSize = 30f;
        public const float ThirdWheelWedgeAngularSize = 45f;
        public const float TiltsAmount = 0;
        public const float FullCircleDegrees = 360;

        /// <summary>
        /// Durations and delays below are in milliseconds; the animator divides them by 1000 to get
        /// seconds, and the mini-game presenter passes them to its delay wrapper.
        /// </summary>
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

        public const int SupportedCirclesAmountOnWheel = 4;
        public const int SupportedPrizePoolsAmount = 3;

        public const float TiltIntensity = 0.5f;

        public const int FirstCircleIndex = 0;
        public const int SecondCircleIndex = 1;
        public const int ThirdCircleIndex = 2;
        public const int FourthCircleIndex = 3;

        public const string AdventuresJackpotName = "QUEST_JP";

        public const int SupportedWedgesAmountOnFirstWheel = 16;
        public const int SupportedWedgesAmountOnSecondWheel = 12;
        public const int SupportedWedgesAmountOnThirdWheel = 8;
        public const int SupportedWedgesAmountOnFourthWheel = 1;
        public const int MinorJackpotIndex = 0;
        public const int MajorJackpotIndex = 1;
        public const int GrandJackpotIndex = 2;

        public const int PrizePoolTickerEstimatedUpdateInterval = 60000;
        public const float PrizePoolTickerSeriesBase = 0.5f;
        public const float PrizePoolTickerInitialCoefficient = 0.9f;
        public const int PrizePoolTickerRefreshInterval = 200;

        public const int GradualIncreaseInterval = 54000;
        public const int PrizePoolForcedFetchInterval = 150000;

        public const int FirstWedgeIndex = 0;

        private const int StopPointOffset = 270;

        private readonly IFeatureProvider _featureProvider;
        private static readonly int[] _allJackpots = {MinorJackpotIndex, MajorJackpotIndex, GrandJackpotIndex};
        public static int RoundingValue = 1000;

        /// <summary>
        /// Asks the feature provider on every read; nothing is cached.
        /// </summary>
        public bool IsFeatureEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.AdventuresJackpot);

        public AdventuresJackpotConfiguration(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Returns 0 for the fourth circle and any other index, since only the first three circles
        /// have wedge sizes here.
        /// </summary>
        public static float GetWheelWedgeAngularSize(int circleId)
        {
            switch (circleId)
            {
                case FirstCircleIndex:
                    return FirstWheelWedgeAngularSize;
                case SecondCircleIndex:
                    return SecondWheelWedgeAngularSize;
                case ThirdCircleIndex:
                    return ThirdWheelWedgeAngularSize;
                default:
                    return default;
            }
        }
        
        /// <summary>
        /// Gives the wedge's center measured back from the 270-degree stop offset: 360 − (N × size
        /// − 270) − size/2, wrapped to 360. For circle 0, wedge 0 gives 630 − 11.25 = 618.75 →
        /// 258.75, wedge 1 gives 236.25, and each further wedge subtracts one wedge size. For valid
        /// wedge ids on the first three circles the result stays in [0, 360).
        /// </summary>
        public static float GetAbsoluteWedgeAngle(int circleId, int wedgeId)
        {
            var wedgeAngularSpace = GetWheelWedgeAngularSize(circleId);
            var startAngle = FullCircleDegrees - ((wedgeId * wedgeAngularSpace) - StopPointOffset) - (wedgeAngularSpace / 2f);
            return startAngle % FullCircleDegrees;
        }

        /// <summary>
        /// Ids outside 0 to 3 give 0 wedges.
        /// </summary>
        public static int GetWedgesAmountForWheel(int wheelId)
        {
            switch (wheelId)
            {
                case FirstCircleIndex:
                    return SupportedWedgesAmountOnFirstWheel;
                case SecondCircleIndex:
                    return SupportedWedgesAmountOnSecondWheel;
                case ThirdCircleIndex:
                    return SupportedWedgesAmountOnThirdWheel;
                case FourthCircleIndex:
                    return SupportedWedgesAmountOnFourthWheel;
            }

            return 0;
        }
        
        /// <summary>
        /// Returns the shared array itself; its order Minor, Major, Grand is the order in which the
        /// panel presenter updates the pools.
        /// </summary>
        public static int[] AllJackpots => _allJackpots;
    }
}
