// Stand-in written from the program's callers: Slots.Components.Events.SeriesActionBuilder is used here but not held by this program.

namespace Slots.Components.Events
{
    public partial class SeriesActionBuilder
    {
    }
}
