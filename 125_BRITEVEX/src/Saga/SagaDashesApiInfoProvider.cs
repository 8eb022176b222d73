/*
 * Supplies this feature's name and two message names through IDashesApiInfoProvider; each instance
 * property returns the matching static string.
 */
using BRITEVEX.DashPoints.API;

namespace BRITEVEX.Saga
{
    public class SagaDashesApiInfoProvider : IDashesApiInfoProvider
    {
        public static readonly string FeatureNameString = "saga";
        public static readonly string UpdateMessageString = "star-streak-state";
        public static readonly string StateMessageString = "star-streak-update";

        public string FeatureName => FeatureNameString;
        public string UpdateMessage => UpdateMessageString;
        public string StateMessage => StateMessageString;
    }
}
