// Stand-in written from the program's callers: namespace Core.Extra is used here but not held by this program.

namespace Core.Extra
{
}
