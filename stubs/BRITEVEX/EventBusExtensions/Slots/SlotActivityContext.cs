// Stand-in for the framework's slot activity state that the machines publish ("BRITEVEX.Machines:SlotActivities" /
// "SlotActivitiesUpdated"): whether anything (a spin, a win animation) still runs in the slot.
namespace BRITEVEX.EventBusExtensions.Slots
{
    public class SlotActivityContext
    {
        public bool NoSlotActivity { get; set; }
    }
}
