// Stand-in written from the program's callers: Slots.Components.Merits.MeritsComponent is used here but not held by this program.

namespace Slots.Components.Merits
{
    public partial class MeritsComponent
    {
    }
}
