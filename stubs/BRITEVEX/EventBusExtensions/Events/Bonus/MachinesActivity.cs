// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Events.Bonus.MachinesActivity is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Events.Bonus
{
    public partial class MachinesActivity
    {
        public static string EventBusId { get; set; }
    }
}
