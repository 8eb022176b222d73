/*
 * Shared topic and event names for the resource selector, and publishers and subscribers must use
 * these exact strings to meet on the event bus.
 */
namespace ResourceSelector.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string ResourceSelectorTopic = "ResourceSelector";
    }
    
    internal static class EventBusContractsEvents
    {
        public const string ShowSlotResourceSelectorNotification = "ShowSlotResourceSelector";
        public const string ShowExternalResourceSelectorNotification = "ShowExternalResourceSelector";
    }
}
