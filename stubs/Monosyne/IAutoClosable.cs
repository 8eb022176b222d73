// Stand-in written from the program's callers: Monosyne.IAutoClosable is used here but not held by this program.

namespace Monosyne
{
    public partial interface IAutoClosable
    {
    }
}
