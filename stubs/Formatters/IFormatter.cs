// Stand-in written from the program's callers: Formatters.IFormatter is used here but not held by this program.

namespace Formatters
{
    public partial interface IFormatter
    {
    }
}
