// Stand-in written from the program's callers: namespace Room.View is used here but not held by this program.

namespace Room.View
{
}
