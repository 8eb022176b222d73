/*
 * Names the event bus topic and event used to ask the SlotoBucks feature to show its info pages.
 */
namespace BRITEVEX.PlayerProfile.Stash.Contracts
{
    internal static class EventBusContractsTopics
    {
        public const string SMSlotoBucksTopic = "BRITEVEX.SlotoBucks";
    }

    internal static class EventBusContractsEvents
    {
        public const string ShowInfoPagesNotification = "ShowInfoPages";
    }
}
