// Stand-in written from the program's callers: namespace Exceptions is used here but not held by this program.

namespace Exceptions
{
}
