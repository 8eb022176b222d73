// Stand-in written from the program's callers: namespace Native is used here but not held by this program.

namespace Native
{
}
