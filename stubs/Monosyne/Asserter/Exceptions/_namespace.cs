// Stand-in written from the program's callers: namespace Monosyne.Asserter.Exceptions is used here but not held by this program.

namespace Monosyne.Asserter.Exceptions
{
}
