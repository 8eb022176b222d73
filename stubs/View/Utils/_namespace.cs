// Stand-in written from the program's callers: namespace View.Utils is used here but not held by this program.

namespace View.Utils
{
}
