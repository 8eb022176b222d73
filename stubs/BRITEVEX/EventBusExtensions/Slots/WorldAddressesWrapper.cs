// Stand-in for the framework's event-bus addresses of a running slot (BRITEVEX.EventBusExtensions.Slots): the addresses
// the machine publishes its activity, slot activities and total bet on (the same strings the slot's own publishers use).
namespace BRITEVEX.EventBusExtensions.Slots
{
    public static class WorldAddressesWrapper
    {
        public const string MachinesActivityAddress = "BRITEVEX.Machines:MachinesActivity";
        public const string SlotActivitiesAddress = "BRITEVEX.Machines:SlotActivities";
        public const string TotalBetAddress = "TotalBet";
    }
}
