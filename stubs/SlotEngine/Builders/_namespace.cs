// Stand-in written from the program's callers: namespace SlotEngine.Builders is used here but not held by this program.

namespace SlotEngine.Builders
{
}
