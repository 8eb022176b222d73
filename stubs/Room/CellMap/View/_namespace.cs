// Stand-in written from the program's callers: namespace Room.CellMap.View is used here but not held by this program.

namespace Room.CellMap.View
{
}
