// Stand-in written from the program's callers: Game486.SlotComponents486 is used here but not held by this program.

namespace Game486
{
    public partial class SlotComponents486
    {
    }
}
