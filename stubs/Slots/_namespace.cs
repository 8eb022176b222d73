// Stand-in written from the program's callers: namespace Slots is used here but not held by this program.

namespace Slots
{
}
