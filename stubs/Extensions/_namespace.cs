// Stand-in written from the program's callers: namespace Extensions is used here but not held by this program.

namespace Extensions
{
}
