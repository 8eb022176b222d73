// Stand-in written from the program's callers: BRITEVEX.AutofacExtensions.Factories.FeatureProvider is used here but not held by this program.

namespace BRITEVEX.AutofacExtensions.Factories
{
    public partial class FeatureProvider
    {
        public static bool IsSegmentIdEnabled(global::BRITEVEX.Segmentation.API.GameFeature onBoardingProgressBar) => default;
    }
}
