// Stand-in written from the program's callers: Params.SlotRows is used here but not held by this program.

namespace Params
{
    public partial class SlotRows
    {
    }
}
