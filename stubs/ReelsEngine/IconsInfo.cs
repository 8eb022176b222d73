// Stand-in written from the program's callers: ReelsEngine.IconsInfo is used here but not held by this program.

namespace ReelsEngine
{
    public partial class IconsInfo
    {
    }
}
