// Stand-in written from the program's callers: namespace Benefits.View is used here but not held by this program.

namespace Benefits.View
{
}
