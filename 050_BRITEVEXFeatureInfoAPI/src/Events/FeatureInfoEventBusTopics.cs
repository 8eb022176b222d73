/*
 * Holds the feature info event bus topic name as a compile-time constant.
 */
namespace BRITEVEX.FeatureInfo.API.Events
{
    public static class FeatureInfoEventBusTopics
    {
        public const string FeatureInfo = "BRITEVEX.FeatureInfo";
    }
}
