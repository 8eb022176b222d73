// Stand-in written from the program's callers: Monosyne.Actions.FiniteTime.FiniteTimeExtensions is used here but not held by this program.

namespace Monosyne.Actions.FiniteTime
{
    public static partial class FiniteTimeExtensions
    {
    }
}
