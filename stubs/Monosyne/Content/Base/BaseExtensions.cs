// Stand-in written from the program's callers: Monosyne.Content.Base.BaseExtensions is used here but not held by this program.

namespace Monosyne.Content.Base
{
    public static partial class BaseExtensions
    {
    }
}
