// Stand-in written from the program's callers: Games.Game421.SlotComponents421 is used here but not held by this program.

namespace Games.Game421
{
    public partial class SlotComponents421
    {
    }
}
