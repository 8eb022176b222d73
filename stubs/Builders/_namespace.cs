// Stand-in written from the program's callers: namespace Builders is used here but not held by this program.

namespace Builders
{
}
