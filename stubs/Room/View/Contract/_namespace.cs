// Stand-in written from the program's callers: namespace Room.View.Contract is used here but not held by this program.

namespace Room.View.Contract
{
}
