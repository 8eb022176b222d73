// Stand-in written from the program's callers: BRITEVEX.EventBusExtensions.Events.IIgnoredCancellable is used here but not held by this program.

namespace BRITEVEX.EventBusExtensions.Events
{
    public partial interface IIgnoredCancellable
    {
    }
}
