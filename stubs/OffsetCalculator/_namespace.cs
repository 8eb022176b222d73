// Stand-in written from the program's callers: namespace OffsetCalculator is used here but not held by this program.

namespace OffsetCalculator
{
}
