// Stand-in written from the program's callers: namespace Facebook.MiniJSON is used here but not held by this program.

namespace Facebook.MiniJSON
{
}
