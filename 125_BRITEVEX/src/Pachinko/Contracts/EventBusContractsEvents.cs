/*
 * Holds the event name "OpenPachinko" as an internal constant, visible only inside its assembly.
 */
namespace BRITEVEX.Pachinko.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string OpenPachinkoNotification = "OpenPachinko";
    }
}
