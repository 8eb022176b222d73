// Stand-in written from the program's callers: namespace SlotMachine.View is used here but not held by this program.

namespace SlotMachine.View
{
}
