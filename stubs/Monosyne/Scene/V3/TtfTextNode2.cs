// Stand-in written from the program's callers: Monosyne.Scene.V3.TtfTextNode2 is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class TtfTextNode2
    {
    }
}
