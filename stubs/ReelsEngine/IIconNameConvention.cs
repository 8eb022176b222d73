// Stand-in written from the program's callers: ReelsEngine.IIconNameConvention is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IIconNameConvention
    {
    }
}
