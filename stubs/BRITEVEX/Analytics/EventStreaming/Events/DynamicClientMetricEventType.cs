// Stand-in for the framework's client metric types (BRITEVEX.Analytics.EventStreaming.Events.DynamicClientMetricEventType):
// the member's name is the metric type sent with ES.DynamicClientMetricEvent.
namespace BRITEVEX.Analytics.EventStreaming.Events
{
    public enum DynamicClientMetricEventType
    {
        timer,
        counter,
        accumulator
    }
}
