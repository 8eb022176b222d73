// Stand-in written from the program's callers: ReelsEngine.IconModel is used here but not held by this program.

namespace ReelsEngine
{
    public partial class IconModel
    {
    }
}
