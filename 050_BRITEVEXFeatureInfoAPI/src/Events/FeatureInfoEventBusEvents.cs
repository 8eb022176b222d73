/*
 * Holds the OpenFeatureInfo event name as a compile-time string constant.
 */
namespace BRITEVEX.FeatureInfo.API.Events
{
    public static class FeatureInfoEventBusEvents
    {
        public const string OpenFeatureInfo = "OpenFeatureInfo";
    }
}
