// Stand-in written from the program's callers: Machines.Controllers.Events.BonusGameEndedEvent is used here but not held by this program.

namespace Machines.Controllers.Events
{
    public partial class BonusGameEndedEvent
    {
    }
}
