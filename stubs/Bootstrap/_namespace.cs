// Stand-in written from the program's callers: namespace Bootstrap is used here but not held by this program.

namespace Bootstrap
{
}
