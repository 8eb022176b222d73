// Stand-in written from the program's callers: namespace Arena.Bootstrap is used here but not held by this program.

namespace Arena.Bootstrap
{
}
