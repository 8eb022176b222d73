// Stand-in written from the program's callers: namespace TextValueFormatter.Implementation.Container is used here but not held by this program.

namespace TextValueFormatter.Implementation.Container
{
}
