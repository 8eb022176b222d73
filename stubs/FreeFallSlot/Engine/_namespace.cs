// Stand-in written from the program's callers: namespace FreeFallSlot.Engine is used here but not held by this program.

namespace FreeFallSlot.Engine
{
}
