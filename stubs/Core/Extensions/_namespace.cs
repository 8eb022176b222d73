// Stand-in written from the program's callers: namespace Core.Extensions is used here but not held by this program.

namespace Core.Extensions
{
}
