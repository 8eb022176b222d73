// Stand-in written from the program's callers: namespace Room.SlotMachine.View is used here but not held by this program.

namespace Room.SlotMachine.View
{
}
