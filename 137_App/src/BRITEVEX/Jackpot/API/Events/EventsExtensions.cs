// Stand-in written from the program's callers: BRITEVEX.Jackpot.API.Events.EventsExtensions is used here but not held by this program.

namespace BRITEVEX.Jackpot.API.Events
{
    public static partial class EventsExtensions
    {
        public static void ExecuteSync(this global::BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy self, string arg0, string arg1) { }
    }
}
