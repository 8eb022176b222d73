// Stand-in written from the program's callers: Machines.Slots.Components.Actions.FreeFall.FreeFallReelsEngine is used here but not held by this program.

namespace Machines.Slots.Components.Actions.FreeFall
{
    public partial class FreeFallReelsEngine
    {
    }
}
