// Stand-in written from the program's callers: namespace Room.Model is used here but not held by this program.

namespace Room.Model
{
}
