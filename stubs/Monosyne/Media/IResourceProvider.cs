// Stand-in written from the program's callers: Monosyne.Media.IResourceProvider is used here but not held by this program.

namespace Monosyne.Media
{
    public partial interface IResourceProvider
    {
    }
}
