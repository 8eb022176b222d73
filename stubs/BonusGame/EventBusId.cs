// Stand-in written from the program's callers: BonusGame.EventBusId is used here but not held by this program.

namespace BonusGame
{
    public partial class EventBusId
    {
    }
}
