// Stand-in written from the program's callers: namespace Room.CellMap.Presenter is used here but not held by this program.

namespace Room.CellMap.Presenter
{
}
