// Stand-in written from the program's callers: Slots.Components.Actions.Lines.ScatterLineAction is used here but not held by this program.

namespace Slots.Components.Actions.Lines
{
    public partial class ScatterLineAction
    {
    }
}
