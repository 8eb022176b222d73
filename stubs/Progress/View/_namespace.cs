// Stand-in written from the program's callers: namespace Progress.View is used here but not held by this program.

namespace Progress.View
{
}
