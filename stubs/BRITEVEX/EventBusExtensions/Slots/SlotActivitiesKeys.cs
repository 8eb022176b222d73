// Stand-in for the framework's slot activity event keys, published on WorldAddressesWrapper.SlotActivitiesAddress.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public static class SlotActivitiesKeys
    {
        public const string SlotActivitiesUpdated = "SlotActivitiesUpdated";
    }
}
