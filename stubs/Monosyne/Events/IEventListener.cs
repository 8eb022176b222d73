// Stand-in written from the program's callers: Monosyne.Events.IEventListener is used here but not held by this program.

namespace Monosyne.Events
{
    public partial interface IEventListener
    {
    }
}
