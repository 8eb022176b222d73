// Stand-in written from the program's callers: namespace Utils is used here but not held by this program.

namespace Utils
{
}
