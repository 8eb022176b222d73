// Stand-in written from the program's callers: namespace View is used here but not held by this program.

namespace View
{
}
