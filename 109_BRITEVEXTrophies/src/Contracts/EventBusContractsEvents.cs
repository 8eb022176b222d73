/*
 * Holds the event name constant used for GetMachineUrl event bus messages.
 */
namespace BRITEVEX.Trophies.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string GetMachineUrlNotification = "GetMachineUrl";
    }
}
