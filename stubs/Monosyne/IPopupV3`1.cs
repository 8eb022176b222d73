// Stand-in written from the program's callers: Monosyne.IPopupV3 is used here but not held by this program.

namespace Monosyne
{
    public partial interface IPopupV3<T>
    {
    }
}
