// Stand-in written from the program's callers: Machines.Slots.Games.Common.Actions.Builders.SeriesActionBuilder is used here but not held by this program.

namespace Machines.Slots.Games.Common.Actions.Builders
{
    public partial class SeriesActionBuilder
    {
    }
}
